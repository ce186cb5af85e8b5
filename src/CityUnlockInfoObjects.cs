/*
 * Serializable wrapper holding one city-locked popup object.
 */
using System;
using UnityEngine;

[Serializable]
public class CityUnlockInfoObjects
{
	public GameObject cityLockedPopUp;
}
