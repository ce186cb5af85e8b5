/*
 * Serializable record of one named ingredient: its level and its unlocked flag.
 */
using System;

[Serializable]
public class SaveKitchenIngredients
{
	public string name;
	public int level;
	public bool isUnlocked;
}
