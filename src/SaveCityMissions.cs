/*
 * Serializable record of one named city mission's unlocked and claimed flags.
 */
using System;

[Serializable]
public class SaveCityMissions
{
	public string name;
	public bool isUnlocked;
	public bool isClaimed;
}
