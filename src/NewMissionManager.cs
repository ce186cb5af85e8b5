/*
 * Keeps every city's missions in one static list, an array per city. Only each mission's unlocked,
 * claimed and progress values are stored in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewMissionManager : MonoBehaviour
{
	public static List<Mission[]> _newMissionLIst = new List<Mission[]>();
	public static bool isMissionLoaded;

	public static void SaveMissions(int cityIndex, int missionIndex)
	{
		Mission mission = _newMissionLIst[cityIndex][missionIndex];
		// Keys join the city and mission indexes; e.g. city 0, mission 2 gives
		// "missionUnlocked0_2". LoadMissions writes into the same Mission object in the list, with
		// false and 0 when a key is absent.
		string key = cityIndex + "_" + missionIndex;
		PlayerPrefsX.SetBool("missionUnlocked" + key, mission.isUnlocked);
		PlayerPrefsX.SetBool("missionClaimed" + key, mission.isClaimed);
		PlayerPrefs.SetInt("missionProgress" + key, mission.currentProgress);
	}

	public static void LoadMissions(int cityIndex, int missionIndex)
	{
		Mission mission = _newMissionLIst[cityIndex][missionIndex];
		string key = cityIndex + "_" + missionIndex;
		mission.isUnlocked = PlayerPrefsX.GetBool("missionUnlocked" + key, false);
		mission.isClaimed = PlayerPrefsX.GetBool("missionClaimed" + key, false);
		mission.currentProgress = PlayerPrefs.GetInt("missionProgress" + key, 0);
	}

	[Serializable]
	public class Mission
	{
		public string title;
		public string missionType;
		public bool isUnlocked;
		public bool isClaimed;
		public int currentProgress;
		public int targetProgress;
	}
}
