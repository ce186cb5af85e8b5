/*
 * Serializable record of one named product: its level and its unlocked flag.
 */
using System;

[Serializable]
public class SaveKitchenProducts
{
	public string name;
	public int level;
	public bool isUnlocked;
}
