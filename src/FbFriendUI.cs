/*
 * Serializable UI group: a picture parent with profile picture and name arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FbFriendUI
{
	public GameObject picParent;
	public RawImage[] profilePics;
	public Text[] name;
}
