/*
 * Serializable record of one named city achievement: whether it is unlocked and whether it is
 * claimed.
 */
using System;

[Serializable]
public class SaveCityAchievements
{
	public string name;
	public bool isUnlocked;
	public bool isClaimed;
}
