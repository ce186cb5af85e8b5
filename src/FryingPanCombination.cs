using System;
using UnityEngine;

/// <summary>
/// The sprites a frying pan shows while one dish cooks in it, with their bundle names.
/// </summary>
[Serializable]
public class FryingPanCombination
{
	public string[] spriteName;
	public Sprite[] sprite;
}
