/*
 * Serializable record of a product's name with its unlock and upgrade levels.
 */
using System;

[Serializable]
public class ProductUpgrade
{
	public string productName;
	public int unlockLevel;
	public int upgradeLevel;
}
