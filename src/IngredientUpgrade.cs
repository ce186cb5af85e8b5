/*
 * Serializable data for one ingredient: its name, unlock level and upgrade level.
 */
using System;

[Serializable]
public class IngredientUpgrade
{
	public string ingredientName;
	public int unlockLevel;
	public int upgradeLevel;
}
