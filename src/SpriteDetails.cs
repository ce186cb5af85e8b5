/*
 * Serializable pair of a sprite and the name it goes by.
 */
using System;
using UnityEngine;

[Serializable]
public class SpriteDetails
{
	public string spriteName;
	public Sprite sprite;
}
