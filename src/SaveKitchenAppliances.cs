/*
 * Serializable record of one named appliance: its level and its unlocked flag.
 */
using System;

[Serializable]
public class SaveKitchenAppliances
{
	public string name;
	public int level;
	public bool isUnlocked;
}
