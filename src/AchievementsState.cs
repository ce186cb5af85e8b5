/*
 * Drives the achievements menu state: entering it shows the screen and writes the
 * unlocked-over-total count, leaving hides it, and the component's enabled flag follows whether
 * the state is active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsState : MenuState
{
	public GameObject achievementsScreen;
	public Text achievementsProgressText;
	public GameObject questButton;

	public static bool waitForInitialization;
	public static DateTime currentServerDateTimeForQuest;

	void Awake()
	{
		enabled = false;
		stateID = StateID.AchievementState;
	}

	public override void OnEnter()
	{
		enabled = true;
		achievementsScreen.SetActive(true);
		UpdateUI();
	}

	public override void OnExit()
	{
		enabled = false;
		achievementsScreen.SetActive(false);
	}

	public void UpdateUI()
	{
		// Counts unlocked entries among the first noOfAchievements, so with 3 of 20 unlocked the
		// text reads "3 / 20".
		int unlocked = 0;
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			if (CustomAchievementsManager.customAchievements[i].isUnlocked)
			{
				unlocked++;
			}
		}
		achievementsProgressText.text = unlocked + " / " + CustomAchievementsManager.noOfAchievements;
	}

	public void SetQuestUI()
	{
		questButton.SetActive(Global.isDailyQuestEnabledFromSwrve && Global.isDailyQuestGeneralOnBoardingDone && !ServerDataHandler.OpenDemoLevel);
	}
}
