/*
 * Works on NewMissionManager's per-city mission arrays. It completes pending store free-coin
 * missions, resets one city's or every city's missions, and reloads all of them from PlayerPrefs.
 * Each changed mission is saved at once through NewMissionManager.SaveMissions.
 */
using UnityEngine;

public class MissionSystemManager : MonoBehaviour
{
	private static MissionSystemManager _instance;

	public static MissionSystemManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MissionSystemManager>();
			}
			return _instance;
		}
	}

	public const string FreeCoinsFromStoreMission = "FreeCoinsFromStore";

	public bool missionRelatedToLevelsInPerInGameSession;

	public void CheckFreeCoinsEarnedFromStore()
	{
		for (int city = 0; city < NewMissionManager._newMissionLIst.Count; city++)
		{
			NewMissionManager.Mission[] missions = NewMissionManager._newMissionLIst[city];
			for (int i = 0; i < missions.Length; i++)
			{
				if (missions[i].missionType == FreeCoinsFromStoreMission && !missions[i].isUnlocked && !missions[i].isClaimed)
				{
					// Progress is set to the target so the mission reads as complete. Missions
					// already unlocked or claimed are skipped, so repeat calls write nothing new.
					missions[i].currentProgress = missions[i].targetProgress;
					missions[i].isUnlocked = true;
					NewMissionManager.SaveMissions(city, i);
				}
			}
		}
	}

	public static void ResetMissions()
	{
		for (int city = 0; city < NewMissionManager._newMissionLIst.Count; city++)
		{
			ResetMissionsOfCity(city);
		}
	}

	public static void ResetMissionsOfCity(int cityIndex)
	{
		// An index past the last city is ignored.
		if (cityIndex >= NewMissionManager._newMissionLIst.Count)
		{
			return;
		}
		NewMissionManager.Mission[] missions = NewMissionManager._newMissionLIst[cityIndex];
		for (int i = 0; i < missions.Length; i++)
		{
			missions[i].isUnlocked = false;
			missions[i].isClaimed = false;
			missions[i].currentProgress = 0;
			NewMissionManager.SaveMissions(cityIndex, i);
		}
	}

	public static void SetDataForMissionsOnSelectingDeviceData()
	{
		for (int city = 0; city < NewMissionManager._newMissionLIst.Count; city++)
		{
			for (int i = 0; i < NewMissionManager._newMissionLIst[city].Length; i++)
			{
				NewMissionManager.LoadMissions(city, i);
			}
		}
	}
}
