/*
 * Serializable pair of one bus's front and back wheel objects.
 */
using System;
using UnityEngine;

[Serializable]
public class PartyBusWheel
{
	public GameObject frontWheel;
	public GameObject backWheel;
}
