/*
 * Tracks experience-level achievements whose count and order come from the CustomAchievementsIDs
 * enum, with each target read from the trailing number of its id. LoadCustomAchievements copies
 * the unlocked, claimed and progress values from player prefs once per run, keyed by array index.
 * CheckAchievements then sets progress from the player's level, capped at the target, unlocks the
 * entry when the target is met and writes back that one entry. The static customAchievements array
 * is the state all of these share.
 */
using System;
using UnityEngine;

public class CustomAchievementsManager
{
	[Serializable]
	public class CustomAchievement
	{
		public string title;
		public int currentProgress;
		public int targetProgress;
		public bool isUnlocked;
		public bool isClaimed;
	}

	public static readonly CustomAchievementsManager instance = new CustomAchievementsManager();
	public static readonly CustomAchievementsIDs[] achIDs = (CustomAchievementsIDs[])Enum.GetValues(typeof(CustomAchievementsIDs));
	public static readonly int noOfAchievements = achIDs.Length;
	/// <summary>
	/// Static initializers run in textual order, so achIDs is filled before CreateAchievements
	/// reads it; moving this line above achIDs would make it read a null array.
	/// </summary>
	public static readonly CustomAchievement[] customAchievements = CreateAchievements();
	public static bool isAchievementsLoaded;

	private static CustomAchievement[] CreateAchievements()
	{
		CustomAchievement[] achievements = new CustomAchievement[achIDs.Length];
		for (int i = 0; i < achievements.Length; i++)
		{
			// For reachExperienceLevel10 this gives the title "reachExperienceLevel10" and a
			// target of 10.
			achievements[i] = new CustomAchievement { title = achIDs[i].ToString(), targetProgress = RequiredLevel(achIDs[i].ToString()) };
		}
		return achievements;
	}

	// The experience level an achievement asks for is the number that ends its id: reachExperienceLevel20 asks for 20.
	public static int RequiredLevel(string achievementID)
	{
		int start = achievementID.Length;
		// Walks back over trailing digits: for "reachExperienceLevel20" (22 characters) start
		// stops at 20, so Substring gives "20"; an id with no trailing digits makes int.Parse
		// throw.
		while (start > 0 && char.IsDigit(achievementID[start - 1]))
		{
			start--;
		}
		return int.Parse(achievementID.Substring(start));
	}

	public static void LoadCustomAchievements()
	{
		// Later calls keep the in-memory values instead of reloading them from prefs.
		if (isAchievementsLoaded)
		{
			return;
		}
		for (int i = 0; i < noOfAchievements; i++)
		{
			// Keys use the array index, so reordering the enum would attach saved values to
			// different achievements.
			customAchievements[i].isUnlocked = PlayerPrefsX.GetBool("isUnlocked" + i, false);
			customAchievements[i].isClaimed = PlayerPrefsX.GetBool("isClaimed" + i, false);
			customAchievements[i].currentProgress = PlayerPrefs.GetInt("currentProgress" + i, 0);
		}
		isAchievementsLoaded = true;
	}

	public void CheckAchievements(CustomAchievementsIDs achievementID)
	{
		int index = Array.IndexOf(achIDs, achievementID);
		CustomAchievement achievement = customAchievements[index];
		// An unlocked achievement is never recomputed, so its progress stays at the target.
		if (achievement.isUnlocked)
		{
			return;
		}
		// With target 20, player level 14 gives progress 14 and stays locked, while level 25 is
		// capped to 20 and unlocks.
		achievement.currentProgress = Math.Min(PlayerExperience.PL, achievement.targetProgress);
		achievement.isUnlocked = achievement.currentProgress >= achievement.targetProgress;
		// Saves on every check, unlocked or not, so partial progress persists as well.
		SaveCustomAchievements(index);
	}

	public void SaveCustomAchievements(int index)
	{
		PlayerPrefsX.SetBool("isUnlocked" + index, customAchievements[index].isUnlocked);
		PlayerPrefsX.SetBool("isClaimed" + index, customAchievements[index].isClaimed);
		PlayerPrefs.SetInt("currentProgress" + index, customAchievements[index].currentProgress);
	}
}
