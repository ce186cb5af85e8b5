/*
 * Gives a streak of daily coin rewards from dailyCoinRewards, kept in player prefs as the last
 * visit date, the current streak day and whether today's coins are claimed. StartCustom compares
 * the last visit with ThanksGivingEvent.Today to advance or reset the streak. If the coins are
 * unclaimed it shows the reward popup; otherwise it goes on to city-selection onboarding and an
 * offer popup. ClaimAmount adds the day's coins to GameManager.TC, records the source fields in
 * Global, marks the claim and then takes the same onboarding and offer path.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardSystem : MonoBehaviour
{
	private static DailyRewardSystem _instance;

	public static DailyRewardSystem instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<DailyRewardSystem>();
			}
			return _instance;
		}
	}

	public GameObject dailyRewardPopUp;
	public Text rewardAmountText;
	public int[] dailyCoinRewards = { 100, 150, 200, 250, 300, 400, 500 };
	public bool rewardRecieved;

	/// <summary>
	/// Stored as the string form of DateTime.ToBinary; a missing or unparsable value reads as the
	/// current time.
	/// </summary>
	public static DateTime firstLaunchDate
	{
		get { return ReadDate("firstLaunchDate", DateTime.Now); }
		set { PlayerPrefs.SetString("firstLaunchDate", value.ToBinary().ToString()); }
	}

	public static DateTime lastTimeUserArrived
	{
		// DateTime.MinValue means no recorded visit, which StartCustom treats as not consecutive.
		get { return ReadDate("lastTimeUserArrived", DateTime.MinValue); }
		set { PlayerPrefs.SetString("lastTimeUserArrived", value.ToBinary().ToString()); }
	}

	public static int userCurrentDayInGame
	{
		get { return PlayerPrefs.GetInt("userCurrentDayInGame", 0); }
		set { PlayerPrefs.SetInt("userCurrentDayInGame", value); }
	}

	public static bool isRewardClaimed
	{
		get { return PlayerPrefsX.GetBool("isRewardClaimed", false); }
		set { PlayerPrefsX.SetBool("isRewardClaimed", value); }
	}

	private static DateTime ReadDate(string key, DateTime fallback)
	{
		long binary;
		// TryParse keeps an empty or corrupt pref from throwing and returns the fallback instead.
		return long.TryParse(PlayerPrefs.GetString(key, string.Empty), out binary) ? DateTime.FromBinary(binary) : fallback;
	}

	// A new calendar day advances the streak; a missed day, or the end of the reward list, starts it again at day 1.
	public void StartCustom()
	{
		DateTime today = ThanksGivingEvent.Today;
		DateTime lastDay = lastTimeUserArrived.Date;
		if (lastDay != today)
		{
			// Last visit Monday and today Tuesday gives a gap of 1 day, so the streak advances; at
			// day 7 of 7 it wraps to 1, and any longer gap also resets to 1.
			bool consecutive = lastDay != DateTime.MinValue.Date && (today - lastDay).Days == 1;
			userCurrentDayInGame = consecutive && userCurrentDayInGame < dailyCoinRewards.Length ? userCurrentDayInGame + 1 : 1;
			isRewardClaimed = false;
			lastTimeUserArrived = today;
		}
		if (isRewardClaimed)
		{
			rewardRecieved = true;
			CitySelectionState.instance.ShowOnBoarding();
			ShowOfferPopup();
			return;
		}
		Global.isShowingDailyReward = true;
		// Streak days are 1-based, so day 1 shows dailyCoinRewards[0].
		rewardAmountText.text = dailyCoinRewards[userCurrentDayInGame - 1].ToString();
		dailyRewardPopUp.SetActive(true);
	}

	public void ClaimAmount()
	{
		if (!isRewardClaimed && userCurrentDayInGame > 0)
		{
			// Math.Min keeps the index inside the array even if the stored day is larger than the
			// list.
			int reward = dailyCoinRewards[Math.Min(userCurrentDayInGame, dailyCoinRewards.Length) - 1];
			GameManager.TC += reward;
			Global.sourceType = "Daily Reward";
			Global.sourceName = "Day_" + userCurrentDayInGame;
			Global.gcSourced = reward.ToString();
			Global.gcSourcedDouble = reward;
			Global.pcSourced = "0";
			Global.pcSourcedDouble = 0;
			isRewardClaimed = true;
		}
		// Runs whether or not coins were granted, so closing the popup always continues to
		// onboarding and offers.
		rewardRecieved = true;
		Global.isShowingDailyReward = false;
		dailyRewardPopUp.SetActive(false);
		MainMenuState.instance.UpdateTreasury();
		CitySelectionState.instance.ShowOnBoarding();
		ShowOfferPopup();
	}

	public void ShowOfferPopup()
	{
		ThanksGivingEvent thanksGivingEvent = MainMenuState.instance.thanksGivingEvent;
		// Only the first offer whose condition holds is shown, in this order of precedence.
		if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn)
		{
			thanksGivingEvent.DisplayThanksGivingPopUp();
		}
		else if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
		{
			thanksGivingEvent.DisplayCyberMondayPopUp();
		}
		else if (ChristmasOffer.instance.GetOfferDay() != -1)
		{
			ChristmasOffer.instance.DisplayChristmasOfferPopUp();
		}
		else if (ChineseNewYearEvent.instance.GetOfferDay() != -1)
		{
			ChineseNewYearEvent.instance.DisplayChineseOfferPopUp();
		}
	}
}
