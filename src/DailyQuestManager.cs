/*
 * Runs a daily set of three quests. It checks whether the player qualifies, picks quests from
 * server-supplied definitions, advances them from gameplay events, and hands out rewards.
 * DeserlizeDailyQuestDataFromPlayerpref loads saved quests and then, after a 0.1 s delay, calls
 * SetQuestDataOnGameStart. That method resets the quests when no start time is stored and starts a
 * coroutine that compares a 24-hour deadline with server or local time once per second. A reset
 * runs ResetQuestData, then QuestPickLogic, SetLatestUnlockedCity, AssignQuestBasedOnServerData
 * and SelectDailyQuestBasedOnPickLogic. State lives in PlayerPrefs. Most setters also copy the
 * value into _playerPrefValues, and every change restarts a single save coroutine on
 * DailyQuestServerHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class DailyQuestManager : MonoBehaviour
{
	public delegate void ShowQuestUI();

	/// <summary>
	/// Invoked with true whenever a quest reaches completion, from ProgressionUpdate and from the
	/// CityLevels branch of OnEventForQuest; it is null-checked first.
	/// </summary>
	public static Action<bool> showToastEvent;

	/// <summary>
	/// Raised with true by CallEventForProgression each time a quest's progress value changes.
	/// </summary>
	public static Action<bool> isQuestPresentInCurrentSet;

	public static ShowQuestUI showQuestUIOnRefresh;

	/// <summary>
	/// Deadline for the next refresh, compared every second in CheckForResettingQuestData.
	/// DateTime.MinValue, returned for an unreadable stored string, counts as already expired.
	/// </summary>
	private DateTime time_QuestResetTimer;

	[HideInInspector]
	public TimeSpan differenceInGrandRewardTimer = TimeSpan.Zero;

	/// <summary>
	/// Time left until the refresh. It is recomputed every tick, shown as HH:MM:SS and set to zero
	/// once a refresh starts.
	/// </summary>
	private TimeSpan differenceInTime = TimeSpan.Zero;

	private readonly int iTotalQuestPerDay = 3;

	/// <summary>
	/// One-based level number, so checkQuestEnabledOrNot reads index 9 of
	/// Global.starsAchievedPerLevel.
	/// </summary>
	private int iDailyQuestUnlockLevel = 10;

	/// <summary>
	/// Handle of the refresh coroutine. While it is non-null, SetQuestDataOnGameStart returns
	/// early, so only one refresh loop runs.
	/// </summary>
	private Coroutine coroutine;

	[HideInInspector]
	public bool b_isShowUnlockedPopUp;

	/// <summary>
	/// Cached at pick time. While it is false, quest definition 3 is left out of the pick pool in
	/// GetPickedDailyQuestForDay.
	/// </summary>
	private bool isSpecialItemUnlocked;

	/// <summary>
	/// City index chosen by SetLatestUnlockedCity. It is -1 until then and is used to index
	/// Global.latestLevelUnlocked for city-specific targets.
	/// </summary>
	public static int iLatestCityForQuest = -1;

	public static int iCurrentCustomerServed = -1;

	public static bool isDisableOnboardingAfterDataConflict = false;

	/// <summary>
	/// One-based definition IDs already picked for today, used to reject duplicates. Its Count also
	/// gives the current slot (0 to 2) for the A/B multiplier and the day-1 table.
	/// </summary>
	private List<int> _currentDayDailyQuestList = new List<int>();

	[HideInInspector]
	public Dictionary<string, DailyQuestPlayerPrefData> _playerPrefValues = new Dictionary<string, DailyQuestPlayerPrefData>();

	/// <summary>
	/// Today's quests in slot order. m_iQuestID is the slot plus one, so
	/// list_DailyQuest[m_iQuestID] is the next quest.
	/// </summary>
	public static List<DailyQuest> list_DailyQuest = new List<DailyQuest>();

	/// <summary>
	/// At most one save runs at a time. Each new save stops the one still running and starts again
	/// with the current list.
	/// </summary>
	private Coroutine _saveDataCoroutine;

	private static DailyQuestManager instance;

	/// <summary>
	/// Set after a timed refresh once general onboarding is done. Nothing in this class clears it.
	/// </summary>
	public static bool isShowDailyQuestUIOnRefresh = false;

	/// <summary>
	/// Looks up the component on first use. This is the only place the static instance field is
	/// assigned, and the static setters below call instance.SetPlayerPrefInDictionary, so Instance
	/// must have been read before any of them is assigned.
	/// </summary>
	public static DailyQuestManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = UnityEngine.Object.FindObjectOfType<DailyQuestManager>();
			}
			return instance;
		}
	}

	public string str_DailyQuestCurrentQuestData
	{
		get
		{
			return PlayerPrefs.GetString("str_DailyQuestCurrentQuestData_v3", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("str_DailyQuestCurrentQuestData_v3", value);
		}
	}

	/// <summary>
	/// Each assignment writes PlayerPrefs, then records the key in _playerPrefValues, which also
	/// restarts the save coroutine.
	/// </summary>
	private string str_QuestStartTimer
	{
		get
		{
			return PlayerPrefs.GetString("Quest_StartTime_v3", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Quest_StartTime_v3", value);
			SetPlayerPrefInDictionary("Quest_StartTime_v3", e_DailyQuest_PlayerPrefType.StringVal);
		}
	}

	public string str_DailyQuestDownloadLink
	{
		get
		{
			return PlayerPrefs.GetString("dailyQuest_DownloadLink_v3", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("dailyQuest_DownloadLink_v3", value);
		}
	}

	private string str_QuestResetTimer
	{
		get
		{
			return PlayerPrefs.GetString("Quest_ResetTime_v3", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Quest_ResetTime_v3", value);
			SetPlayerPrefInDictionary("Quest_ResetTime_v3", e_DailyQuest_PlayerPrefType.StringVal);
		}
	}

	private string str_QuestGrandRewardTimer
	{
		get
		{
			return PlayerPrefs.GetString("Quest_GrandRewardTime_v3", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Quest_GrandRewardTime_v3", value);
			SetPlayerPrefInDictionary("Quest_GrandRewardTime_v3", e_DailyQuest_PlayerPrefType.StringVal);
		}
	}

	/// <summary>
	/// Stored as 0 or 1. It is written directly and not copied into _playerPrefValues.
	/// </summary>
	public static int isDailyQuestEnabled
	{
		get
		{
			return PlayerPrefs.GetInt("Quest_IsEligible_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Quest_IsEligible_v3", value);
		}
	}

	/// <summary>
	/// Reset to 0 by ResetQuestData and raised by one in ClaimQuest.
	/// </summary>
	public static int iTotalQuestClaimedPerDay
	{
		get
		{
			return PlayerPrefs.GetInt("Quest_ClaimedTodayQuest_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Quest_ClaimedTodayQuest_v3", value);
			instance.SetPlayerPrefInDictionary("Quest_ClaimedTodayQuest_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	public static int iTotalQuestClaimedOverAll
	{
		get
		{
			return PlayerPrefs.GetInt("Quest_ClaimedTotalQuest_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Quest_ClaimedTotalQuest_v3", value);
			instance.SetPlayerPrefInDictionary("Quest_ClaimedTotalQuest_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	/// <summary>
	/// Number of overall claims that makes ClaimQuest show the claim onboarding. It is 5 until
	/// SetMileStoneReward writes a value.
	/// </summary>
	public static int iTotalDailyQuesForMilestone
	{
		get
		{
			return PlayerPrefs.GetInt("Quest_TotalMilestone_v3", 5);
		}
		set
		{
			PlayerPrefs.SetInt("Quest_TotalMilestone_v3", value);
			instance.SetPlayerPrefInDictionary("Quest_TotalMilestone_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	/// <summary>
	/// Index into the first milestone entry's target list. SetMileStoneReward clamps it to the last
	/// index.
	/// </summary>
	public static int iDailyQuestMilestoneRepeatCount
	{
		get
		{
			return PlayerPrefs.GetInt("dailyQuest_MilestoneRepeatCount_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("dailyQuest_MilestoneRepeatCount_v3", value);
			instance.SetPlayerPrefInDictionary("dailyQuest_MilestoneRepeatCount_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	/// <summary>
	/// While this is 0, the next quest pick uses the fixed day-1 table instead of a random index.
	/// SelectDailyQuestBasedOnPickLogic sets it to 1 after its three picks.
	/// </summary>
	public static int isDay1DailyQuestCompleted
	{
		get
		{
			return PlayerPrefs.GetInt("dailyQuest_Day1DailyQuest_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("dailyQuest_Day1DailyQuest_v3", value);
			instance.SetPlayerPrefInDictionary("dailyQuest_Day1DailyQuest_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	/// <summary>
	/// Slash-separated definition IDs picked since the pool was last refilled, for example "4/1".
	/// </summary>
	public static string str_PreviouslyPickedDailyQuestStatus
	{
		get
		{
			return PlayerPrefs.GetString("str_PreviouslyPickedDailyQuestStatus_v3", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("str_PreviouslyPickedDailyQuestStatus_v3", value);
			instance.SetPlayerPrefInDictionary("str_PreviouslyPickedDailyQuestStatus_v3", e_DailyQuest_PlayerPrefType.StringVal);
		}
	}

	/// <summary>
	/// Slash-separated definition IDs still available, for example "2/5". An empty string makes the
	/// next pick refill the pool.
	/// </summary>
	public static string str_RemainigDailyQuestToPick
	{
		get
		{
			return PlayerPrefs.GetString("str_RemainigDailyQuestToPick_v3", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("str_RemainigDailyQuestToPick_v3", value);
			instance.SetPlayerPrefInDictionary("str_RemainigDailyQuestToPick_v3", e_DailyQuest_PlayerPrefType.StringVal);
		}
	}

	/// <summary>
	/// Set to 1 after a successful refresh, and to 0 when a refresh fails offline while the details
	/// pop-up is open.
	/// </summary>
	public static int isQuestPickedAfterRefresh
	{
		get
		{
			return PlayerPrefs.GetInt("dailyQuest_QuestPickedAfterRefresh_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("dailyQuest_QuestPickedAfterRefresh_v3", value);
			instance.SetPlayerPrefInDictionary("dailyQuest_QuestPickedAfterRefresh_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	public int iDailyQuestMilestoneClaimed_LifeTime
	{
		get
		{
			return PlayerPrefs.GetInt("DailyQuestMilestoneClaimed_LifeTime_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("DailyQuestMilestoneClaimed_LifeTime_v3", value);
			instance.SetPlayerPrefInDictionary("DailyQuestMilestoneClaimed_LifeTime_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	public int iDailyQuestClaimed_LifeTime
	{
		get
		{
			return PlayerPrefs.GetInt("DailyQuestClaimed_LifeTime_v3", 0);
		}
		set
		{
			PlayerPrefs.SetInt("DailyQuestClaimed_LifeTime_v3", value);
			instance.SetPlayerPrefInDictionary("DailyQuestClaimed_LifeTime_v3", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	public int iDailyQuestPartyBusReward
	{
		get
		{
			return PlayerPrefs.GetInt("str_DailyQuestPartyBusReward", 0);
		}
		set
		{
			PlayerPrefs.SetInt("str_DailyQuestPartyBusReward", value);
			SetPlayerPrefInDictionary("str_DailyQuestPartyBusReward", e_DailyQuest_PlayerPrefType.intVal);
		}
	}

	/// <summary>
	/// Enables quests when level 10 has any stars or when any city's latest unlocked level is above
	/// 10. For example, stars[9] = 0 with latest levels {8, 12} gives 1. Either remote flag being
	/// false then forces 0, whatever the levels say.
	/// </summary>
	private void checkQuestEnabledOrNot()
	{
		isDailyQuestEnabled = ((Global.starsAchievedPerLevel[iDailyQuestUnlockLevel - 1] > 0) ? 1 : 0);
		if (isDailyQuestEnabled <= 0)
		{
			int[] latestLevelUnlocked = Global.latestLevelUnlocked;
			foreach (int num in latestLevelUnlocked)
			{
				if (isDailyQuestEnabled <= 0 && num > iDailyQuestUnlockLevel)
				{
					isDailyQuestEnabled = 1;
				}
			}
		}
		if (!Global.isDailyQuestEnabledFromServer || !Global.isDailyQuestEnabledFromSwrve)
		{
			isDailyQuestEnabled = 0;
		}
	}

	/// <summary>
	/// Stops the refresh loop and clears its handle, so a later SetQuestDataOnGameStart call can
	/// start a new one.
	/// </summary>
	public void DeleteDataOnReset()
	{
		if (coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		coroutine = null;
	}

	/// <summary>
	/// Reloads the in-memory deadline from PlayerPrefs, using the same culture fallback as the
	/// refresh path.
	/// </summary>
	public void SetResetTimerValue()
	{
		time_QuestResetTimer = ParseStoredResetTime(str_QuestResetTimer);
	}

	/// <summary>
	/// Returns DateTime.MinValue when neither culture can parse the string. The remaining time then
	/// comes out negative, so the first tick of CheckForResettingQuestData triggers a refresh.
	/// </summary>
	private static DateTime ParseStoredResetTime(string value)
	{
		DateTime result;
		if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out result) || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
		{
			return result;
		}
		return DateTime.MinValue;
	}

	/// <summary>
	/// The UI handler is told to enable quests before the eligibility gate, so it gets that call
	/// even when quests end up disabled. An empty start time means no day has been set up yet. If
	/// that first refresh fails offline, the method returns without starting the loop, and nothing
	/// retries until it is called again.
	/// </summary>
	public void SetQuestDataOnGameStart()
	{
		checkQuestEnabledOrNot();
		if ((bool)DailyQuestUIHandler.Instance)
		{
			DailyQuestUIHandler.Instance.EnableDailyQuest();
		}
		if (isDailyQuestEnabled == 0 || coroutine != null || !Global.isDailyQuestEnabledFromSwrve || DailyQuestUIHandler.Instance == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(str_QuestStartTimer))
		{
			if (!ResetQuestData())
			{
				return;
			}
			SetTimerForGrandReward();
		}
		// Reset time is stored with DateTime.ToString in the current culture. ParseStoredResetTime
		// reads it back in that culture, then in the invariant one, and treats an unreadable one as
		// expired.
		time_QuestResetTimer = ParseStoredResetTime(str_QuestResetTimer);
		if (coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		coroutine = StartCoroutine(CheckForResettingQuestData());
	}

	public void SetTimerForGrandReward()
	{
	}

	/// <summary>
	/// Leftover completed quests are claimed before the connection check, so they are paid out even
	/// when the refresh itself fails offline. When online, start and deadline come from server time
	/// if it has been fetched, otherwise from the local clock. The deadline is always start plus 24
	/// hours, stored with culture-dependent ToString.
	/// </summary>
	private bool ResetQuestData()
	{
		CheckForOldQuestClaimStatusOnResetting();
		if (!MenuSystem.CheckInternetConnection())
		{
			if (DailyQuestUIHandler.Instance.isUIActive && DailyQuestUIHandler.Instance.mCurrentPage == DailyQuestUIHandler.e_CurrentPage.QuestDetailsPopUOt)
			{
				isQuestPickedAfterRefresh = 0;
				DailyQuestUIHandler.Instance.EnableQuestUI();
			}
			return false;
		}
		if (!SessionHandler.isServerTimeFetched)
		{
			// Assigning each timer also copies it into _playerPrefValues and restarts the save.
			str_QuestStartTimer = DateTime.Now.ToString();
			str_QuestResetTimer = DateTime.Now.AddHours(24.0).ToString();
		}
		else
		{
			str_QuestStartTimer = SessionHandler.instance.currentTimeFromServer.ToString();
			str_QuestResetTimer = SessionHandler.instance.currentTimeFromServer.AddHours(24.0).ToString();
		}
		iTotalQuestClaimedPerDay = 0;
		time_QuestResetTimer = ParseStoredResetTime(str_QuestResetTimer);
		isQuestPickedAfterRefresh = 1;
		QuestPickLogic();
		return true;
	}

	/// <summary>
	/// Every quest in the old set is reset through ResetDailyQuestData. Quests that are completed
	/// but unclaimed are paid out first, by ClaimRewardforQuest and then ClaimQuest. The flag is
	/// raised before those calls so that ClaimQuest skips its onboarding.
	/// </summary>
	private void CheckForOldQuestClaimStatusOnResetting()
	{
		if (list_DailyQuest == null || list_DailyQuest.Count <= 0)
		{
			return;
		}
		b_isShowUnlockedPopUp = false;
		foreach (DailyQuest item in list_DailyQuest)
		{
			if (item.m_bIsCompleted && !item.m_bIsClaimed)
			{
				b_isShowUnlockedPopUp = true;
				ClaimRewardforQuest(item);
				ClaimQuest(item);
			}
			item.ResetDailyQuestData();
		}
		// Runs only when at least one quest was auto-claimed. It refreshes the treasury and the
		// milestone and shows the UI summary of unclaimed quests.
		if (b_isShowUnlockedPopUp)
		{
			Global.showOnBoardingForDailyQuest = false;
			MainMenuState.instance.UpdateTreasury();
			SetMileStoneReward();
			SetTimerForGrandReward();
			if ((bool)DailyQuestUIHandler.Instance)
			{
				DailyQuestUIHandler.Instance.SetNotificationVisibility(false);
				DailyQuestUIHandler.Instance.ShowUnclaimedQuestUI();
				DailyQuestUIHandler.Instance.ResetTopProgressBar();
			}
		}
	}

	/// <summary>
	/// Picks the new set, refreshes the milestone target and saves. The UI is rebuilt only if the
	/// quest details pop-up is currently open.
	/// </summary>
	private void AssignQuestBasedOnServerData()
	{
		SelectDailyQuestBasedOnPickLogic();
		SetMileStoneReward();
		SerlizeDataAndSaveInPlayerPref();
		if (isDailyQuestEnabled == 1 && (bool)DailyQuestUIHandler.Instance && DailyQuestUIHandler.Instance.isUIActive && DailyQuestUIHandler.Instance.mCurrentPage == DailyQuestUIHandler.e_CurrentPage.QuestDetailsPopUOt)
		{
			DailyQuestUIHandler.Instance.EnableQuestUI();
		}
	}

	/// <summary>
	/// Only the first milestone entry is used. For example, targets [5, 10, 15] with a repeat count
	/// of 7 clamp the count to 2 and give a milestone of 15.
	/// </summary>
	public void SetMileStoneReward()
	{
		List<DailyQuestMilestoneData> lis_dailyQuestMilestoneData = DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData;
		if (iDailyQuestMilestoneRepeatCount >= lis_dailyQuestMilestoneData[0].arr_iTargetCount.Count)
		{
			iDailyQuestMilestoneRepeatCount = lis_dailyQuestMilestoneData[0].arr_iTargetCount.Count - 1;
		}
		iTotalDailyQuesForMilestone = lis_dailyQuestMilestoneData[0].arr_iTargetCount[iDailyQuestMilestoneRepeatCount];
	}

	/// <summary>
	/// Builds exactly three quests. Each one is added to list_DailyQuest before its fields are
	/// filled, and every later assignment goes to that same object.
	/// </summary>
	private void SelectDailyQuestBasedOnPickLogic()
	{
		int num = 0;
		int num2 = 0;
		DailyQuestDataFromServer dailyQuestDataFromServer = null;
		list_DailyQuest.Clear();
		_currentDayDailyQuestList.Clear();
		UnityEngine.Random.Range(0, 3);
		isSpecialItemUnlocked = isSpecialItemUnlockedForQuest();
		while (num < 3)
		{
			DailyQuest mQue = new DailyQuest();
			list_DailyQuest.Add(mQue);
			num2 = GetPickedDailyQuestForDay();
			dailyQuestDataFromServer = DailyQuestServerHandler.Instance.lis_dailyQuestDatas[num2 - 1];
			mQue.m_iDailyQuestArrayID = num2;
			mQue.mDailyQuestType = dailyQuestDataFromServer.mDailyQuestType;
			// These four types use a second-level definition from lis_dailyQuestSubDatas. A
			// per-definition counter cycles through the entries of that type. For example, a
			// stored counter of 2 with two matching entries wraps to 0, picks the first, sets
			// m_iDailyQuestSubArrayID to 1 and stores 1.
			if (mQue.mDailyQuestType == e_QUEST_TYPE.CompleteLevels || mQue.mDailyQuestType == e_QUEST_TYPE.ServeCustomers || mQue.mDailyQuestType == e_QUEST_TYPE.StarsCollect || mQue.mDailyQuestType == e_QUEST_TYPE.Upgrades)
			{
				int num4 = PlayerPrefs.GetInt("DailyQuest_SubQuestPickCount_v3" + num2);
				List<DailyQuestDataFromServer> list = DailyQuestServerHandler.Instance.lis_dailyQuestSubDatas.Where((DailyQuestDataFromServer questData) => questData.mDailyQuestType == mQue.mDailyQuestType).ToList();
				if (num4 >= list.Count)
				{
					num4 = 0;
				}
				dailyQuestDataFromServer = list[num4];
				mQue.m_iDailyQuestSubArrayID = num4 + 1;
				num4++;
				PlayerPrefs.SetInt("DailyQuest_SubQuestPickCount_v3" + num2, num4);
				instance.SetPlayerPrefInDictionary("DailyQuest_SubQuestPickCount_v3" + num2, e_DailyQuest_PlayerPrefType.intVal);
			}
			SetDailyQuestPickedDetails(mQue, dailyQuestDataFromServer);
			// Coin rewards set by SetDailyQuestPickedDetails are cleared here, so quests picked on
			// this path carry only gems.
			mQue.m_bIsCoinReward = false;
			mQue.m_iCoinRewards = 0;
			num++;
			mQue.m_iQuestID = num;
			// Slot 1 starts unlocked. Slots 2 and 3 are unlocked one after another by
			// UnlockNextQuest when the slot before them completes.
			mQue.m_bIsLocked = ((num == 1) ? false : true);
			mQue.m_cityID = iLatestCityForQuest;
			// The multiplier index is the slot before this quest is added (0, 1 or 2). For
			// example, a gem reward of 10 with multipliers [1, 2, 3] in the third slot becomes 30.
			mQue.m_iGemRewards *= dailyQuestDataFromServer.arr_iABVariantMultiplier[_currentDayDailyQuestList.Count];
			_currentDayDailyQuestList.Add(num2);
		}
		isDay1DailyQuestCompleted = 1;
	}

	/// <summary>
	/// True as soon as any one of the listed unlock values is above zero.
	/// </summary>
	private bool isSpecialItemUnlockedForQuest()
	{
		return Global.IsSpecialItem_1_Unlocked > 0 || Global.IsSpecialItem_2_Unlocked > 0 || Global.ChocolateTruffleUnlocked > 0 || Global.ChurrosUnlocked > 0 || Global.DonutUnlocked > 0 || Global.BBQKeyLimePieUnlock > 0 || Global.AsianPuddingUnlocked > 0 || Global.BreakfastDanishPastryUnlock > 0 || Global.CookiesUnlocked > 0 || Global.CupCakeUnlocked > 0 || Global.FishAndChipsCherryTratUnlock > 0 || Global.CakePopUnlock > 0 || Global.BubbleTeaFortuneCookiesUnlock > 0 || Global.AlpineBlackForestCakeUnlocked > 0 || Global.IsTapasTresLechesCakeUnlock > 0 || Global.TessaractChurrosUnlocked > 0 || Global.RamenMochiUnlock > 0 || Global.TacoFlanUnlocked > 0;
	}

	/// <summary>
	/// The key "DailyQuest_new_&lt;type&gt;_&lt;subtype&gt;" holds a tier index, which is raised
	/// when a quest of that type and subtype completes. It wraps to 0 once it reaches the length of
	/// the gem list. Shorter coin or target lists fall back to index 0. For example, tier 2 with
	/// three gem values and two coin values uses gem[2] and coin[0].
	/// </summary>
	private void SetDailyQuestPickedDetails(DailyQuest mQuest, DailyQuestDataFromServer mServerData)
	{
		mQuest.mDailyQuestSubType = mServerData.mDailyQuestSubType;
		mQuest.m_sPlayerPrefToChange = "DailyQuest_new_" + (int)mQuest.mDailyQuestType + "_" + (int)mQuest.mDailyQuestSubType;
		int num = PlayerPrefs.GetInt(mQuest.m_sPlayerPrefToChange);
		if (num >= mServerData.arr_iGemReward.Count)
		{
			num = 0;
		}
		PlayerPrefs.SetInt(mQuest.m_sPlayerPrefToChange, num);
		mQuest.m_iGemRewards = ((num < mServerData.arr_iGemReward.Count) ? mServerData.arr_iGemReward[num] : mServerData.arr_iGemReward[0]);
		mQuest.m_iCoinRewards = ((num < mServerData.arr_iCoinReward.Count) ? mServerData.arr_iCoinReward[num] : mServerData.arr_iCoinReward[0]);
		mQuest.m_iTarget = ((num < mServerData.arr_iTargetCount.Count) ? mServerData.arr_iTargetCount[num] : mServerData.arr_iTargetCount[0]);
		mQuest.m_strTitleKey = mServerData.str_Title;
		mQuest.m_strEnglishTitleForAnalytics = mServerData.str_AnalyticsTitle;
		mQuest.m_strDescriptionKey = mServerData.str_Description;
		mQuest.m_bIsGemReward = ((mQuest.m_iGemRewards > 0) ? true : false);
		mQuest.m_bIsCoinReward = ((mQuest.m_iCoinRewards > 0) ? true : false);
		mQuest.m_bIsCitySpecific = mServerData.m_bIsCitySpecific;
		mQuest.m_iRepeatCount = num;
		// City-specific quests take as target the latest unlocked level of the chosen city. That
		// is capped at 30 for city 14, capped at 40 for other cities, and raised to 1 if it is
		// zero or less. For example, 35 in city 14 becomes 30, while 35 elsewhere stays 35.
		if (mServerData.m_bIsCitySpecific)
		{
			mQuest.m_iTarget = Global.latestLevelUnlocked[iLatestCityForQuest];
			if (iLatestCityForQuest == 14 && mQuest.m_iTarget > 30)
			{
				mQuest.m_iTarget = 30;
			}
			else if (mQuest.m_iTarget > 40)
			{
				mQuest.m_iTarget = 40;
			}
			else if (mQuest.m_iTarget <= 0)
			{
				mQuest.m_iTarget = 1;
			}
		}
	}

	/// <summary>
	/// Draws definition IDs from a pool stored as a slash-separated string, so every definition is
	/// used once before any repeats.
	/// </summary>
	private int GetPickedDailyQuestForDay()
	{
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		int index = 0;
		// Refill: IDs 1..N, skipping 3 unless a special item is unlocked. For example, N = 5
		// without special items gives "1/2/4/5". Each append goes through the property setter, so
		// every step is written and copied into _playerPrefValues. The picked history is cleared
		// with the refill.
		if (str_RemainigDailyQuestToPick == string.Empty)
		{
			for (int i = 1; i <= DailyQuestServerHandler.Instance.lis_dailyQuestDatas.Count; i++)
			{
				if (isSpecialItemUnlocked || i != 3)
				{
					str_RemainigDailyQuestToPick = str_RemainigDailyQuestToPick + i + "/";
				}
			}
			str_RemainigDailyQuestToPick = str_RemainigDailyQuestToPick.Remove(str_RemainigDailyQuestToPick.Length - 1);
			str_PreviouslyPickedDailyQuestStatus = string.Empty;
		}
		if (str_PreviouslyPickedDailyQuestStatus != string.Empty)
		{
			list = str_PreviouslyPickedDailyQuestStatus.Split('/').Select(int.Parse)
				.ToList();
		}
		if (str_RemainigDailyQuestToPick != string.Empty)
		{
			list2 = str_RemainigDailyQuestToPick.Split('/').Select(int.Parse)
				.ToList();
		}
		// The value is an index into the remaining pool. The day-1 table supplies pool indices
		// too, not IDs.
		index = UnityEngine.Random.Range(0, list2.Count);
		if (isDay1DailyQuestCompleted == 0)
		{
			index = getDay1RelatedQuest(_currentDayDailyQuestList.Count);
		}
		index = list2[index];
		// An ID already picked today leads to a new call on the unchanged pool.
		if (_currentDayDailyQuestList.Contains(index))
		{
			return GetPickedDailyQuestForDay();
		}
		// For example, pool [2, 4, 5] with index 1 picks ID 4, leaves "2/5" and appends 4 to the
		// history. An empty pool is stored as "", so the next call refills it.
		list2.Remove(index);
		list.Add(index);
		str_RemainigDailyQuestToPick = ((list2.Count <= 0) ? string.Empty : (from i in list2
			select i.ToString()).Aggregate((string a, string b) => a + "/" + b));
		str_PreviouslyPickedDailyQuestStatus = (from i in list
			select i.ToString()).Aggregate((string a, string b) => a + "/" + b);
		return index;
	}

	/// <summary>
	/// Fixed pool index for each slot on the first quest day, chosen by how many quests are already
	/// picked.
	/// </summary>
	private int getDay1RelatedQuest(int questCount)
	{
		int[] array = new int[3] { 0, 2, 3 };
		return array[questCount];
	}

	/// <summary>
	/// Counts the claim (each counter setter also saves) and saves again. The claim onboarding
	/// appears only when the UI is open, no refresh auto-claim is running, no progress reward claim
	/// is in progress, and lifetime claims have reached the milestone target. It does not mark the
	/// quest claimed; ClaimRewardforQuest does.
	/// </summary>
	public void ClaimQuest(DailyQuest _quest)
	{
		iTotalQuestClaimedOverAll++;
		iTotalQuestClaimedPerDay++;
		SerlizeDataAndSaveInPlayerPref();
		if ((bool)DailyQuestUIHandler.Instance && DailyQuestUIHandler.Instance.isUIActive && !b_isShowUnlockedPopUp && !Global.isDailyQuestClaimProgressReward && iTotalQuestClaimedOverAll >= iTotalDailyQuesForMilestone)
		{
			Global.showOnBoardingForDailyQuest = true;
			DailyQuestUIHandler.Instance.ShowOnBoardingForDailyQuest();
		}
	}

	/// <summary>
	/// Adds m_iCoinRewards to GameManager.TC and m_iGemRewards to GameManager.TG, then sends two
	/// analytics events. SendAnalyticsEvent takes only an event name, and the Global fields are
	/// filled just before each call. CityLevels quests report ID 1 rather than their target, which
	/// is a level number.
	/// </summary>
	private void ClaimRewardforQuest(DailyQuest _quest)
	{
		_quest.m_bIsClaimed = true;
		GameManager.TC += _quest.m_iCoinRewards;
		GameManager.TG += _quest.m_iGemRewards;
		PlayerExperience.IncreaseXPForSourceAndSync();
		MainMenuState.instance.UpdateTreasury();
		iDailyQuestClaimed_LifeTime++;
		Global.gcSourcedDouble = _quest.m_iCoinRewards;
		Global.pcSourcedDouble = _quest.m_iGemRewards;
		Global.xpSourced = 0.0;
		Global.dailyQuestName = _quest.m_strEnglishTitleForAnalytics;
		Global.dailyQuestSubTitle = _quest.mDailyQuestSubType.ToString();
		Global.dailyQuestID = _quest.m_iTarget;
		if (_quest.mDailyQuestType == e_QUEST_TYPE.CityLevels)
		{
			Global.dailyQuestID = 1;
		}
		// A subtype whose name is "null" is reported as an empty string.
		if (Global.dailyQuestSubTitle == "null")
		{
			Global.dailyQuestSubTitle = string.Empty;
		}
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.quest_reward_claimed);
		SerlizeDataAndSaveInPlayerPref();
		Global.sourceType = "Daily Quest Reward";
		Global.gcSourced = _quest.m_iCoinRewards.ToString();
		Global.pcSourced = _quest.m_iGemRewards.ToString();
		Global.gcSourcedDouble = _quest.m_iCoinRewards;
		Global.pcSourcedDouble = _quest.m_iGemRewards;
		Global.monetizedGCCollection += _quest.m_iCoinRewards;
		Global.monetizedPCCollection += _quest.m_iGemRewards;
		Global.xpSourced = _quest.m_iXPRewards;
		Global.sourceName = string.Empty + _quest.m_strEnglishTitleForAnalytics;
		Global.offerID = "null";
		Global.pitchResult = "null";
		Global.pitchID = "null";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
	}

	/// <summary>
	/// Ticks once per real-time second, so it is unaffected by Time.timeScale. Server time is
	/// preferred once it has been fetched.
	/// </summary>
	private IEnumerator CheckForResettingQuestData()
	{
		string _remainingTime = string.Empty;
		while (true)
		{
			if (SessionHandler.isServerTimeFetched)
			{
				differenceInTime = time_QuestResetTimer - SessionHandler.instance.currentTimeFromServer;
			}
			else
			{
				differenceInTime = time_QuestResetTimer - DateTime.Now;
			}
			if (differenceInTime.TotalSeconds <= 0.0)
			{
				// The refresh waits until the player is on the level selection, city selection or
				// pause screen and no onboarding is playing. If the refresh then fails offline,
				// the deadline is unchanged, so the next tick finds it expired and tries again.
				yield return new WaitUntil(() => (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.CitySelectionState || MenuSystem.instance.CurrentStateID == StateID.PauseMenuState) && !OnBoarding.instance.onBoardingPlaying);
				differenceInTime = TimeSpan.Zero;
				ResetQuestData();
				if (Global.isDailyQuestGeneralOnBoardingDone)
				{
					isShowDailyQuestUIOnRefresh = true;
				}
				// Opens the quest UI for whichever of the three screens is active, but only when
				// it is not already open, onboarding is done and there is a connection.
				if ((bool)DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive && Global.isDailyQuestGeneralOnBoardingDone && MenuSystem.CheckInternetConnection())
				{
					if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
					{
						CitySelectionState.instance.ShowQuestUIOnRefresh();
					}
					else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
					{
						MenuSystem.instance.gameObject.GetComponent<LevelSelection>().ShowQuestUIOnRefresh();
					}
					else if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
					{
						MenuSystem.instance.GetComponent<PauseMenuState>().ShowQuestUIOnRefresh();
					}
				}
			}
			if ((bool)DailyQuestUIHandler.Instance)
			{
				// Uses the Hours, Minutes and Seconds components; for example, 5 h 3 min 9 s shows
				// "05:03:09".
				_remainingTime = $"{differenceInTime.Hours:00}:{differenceInTime.Minutes:00}:{differenceInTime.Seconds:00}";
				DailyQuestUIHandler.Instance.UpdateRefreshTimer(_remainingTime);
			}
			yield return new WaitForSecondsRealtime(1f);
		}
	}

	/// <summary>
	/// Reads the value back from PlayerPrefs rather than taking it as an argument, so callers must
	/// write the key first. An int 7 is stored as "7" with type intVal. An existing entry for the
	/// key is replaced. Each call ends by restarting the save.
	/// </summary>
	public void SetPlayerPrefInDictionary(string key, e_DailyQuest_PlayerPrefType type)
	{
		if (_playerPrefValues == null)
		{
			_playerPrefValues = new Dictionary<string, DailyQuestPlayerPrefData>();
		}
		DailyQuestPlayerPrefData dailyQuestPlayerPrefData = new DailyQuestPlayerPrefData();
		dailyQuestPlayerPrefData.mType = type;
		switch (type)
		{
		case e_DailyQuest_PlayerPrefType.intVal:
			dailyQuestPlayerPrefData.str_SavedValue = PlayerPrefs.GetInt(key).ToString();
			break;
		case e_DailyQuest_PlayerPrefType.StringVal:
			dailyQuestPlayerPrefData.str_SavedValue = PlayerPrefs.GetString(key);
			break;
		case e_DailyQuest_PlayerPrefType.BoolVal:
			dailyQuestPlayerPrefData.str_SavedValue = PlayerPrefsX.GetBool(key).ToString();
			break;
		case e_DailyQuest_PlayerPrefType.floatVal:
			dailyQuestPlayerPrefData.str_SavedValue = PlayerPrefs.GetFloat(key).ToString();
			break;
		}
		if (_playerPrefValues.ContainsKey(key))
		{
			_playerPrefValues[key] = dailyQuestPlayerPrefData;
		}
		else
		{
			_playerPrefValues.Add(key, dailyQuestPlayerPrefData);
		}
		SerlizeDataAndSaveInPlayerPref();
	}

	/// <summary>
	/// Stopping the previous coroutine means a burst of calls in one frame leaves only the last
	/// save running, always with the current list.
	/// </summary>
	public void SerlizeDataAndSaveInPlayerPref()
	{
		if (_saveDataCoroutine != null)
		{
			StopCoroutine(_saveDataCoroutine);
		}
		_saveDataCoroutine = StartCoroutine(DailyQuestServerHandler.Instance.SaveDailyQuestData(list_DailyQuest));
	}

	/// <summary>
	/// ReadDailyQuestData is polled once per frame until it returns true. Loaded quests replace the
	/// list only when there is at least one. SetQuestDataOnGameStart is invoked by name, so
	/// renaming it breaks this call without a compile error.
	/// </summary>
	public IEnumerator DeserlizeDailyQuestDataFromPlayerpref()
	{
		yield return new WaitUntil(DailyQuestServerHandler.Instance.ReadDailyQuestData);
		if (DailyQuestServerHandler.Instance._quest != null && DailyQuestServerHandler.Instance._quest.Count > 0)
		{
			list_DailyQuest = DailyQuestServerHandler.Instance._quest;
			SerlizeDataAndSaveInPlayerPref();
		}
		Invoke("SetQuestDataOnGameStart", 0.1f);
	}

	private void QuestPickLogic()
	{
		SetLatestUnlockedCity();
	}

	/// <summary>
	/// Chooses the unlocked, implemented city whose latest unlocked level is lowest, up to 100.
	/// Ties go to the later index because the comparison is &lt;=. For example, latest levels {12,
	/// 5, 5} choose city 2. City 14 is skipped once it is past level 30. If no city qualifies, the
	/// previous value stays.
	/// </summary>
	private void SetLatestUnlockedCity()
	{
		int num = 100;
		for (int i = 0; i < Global.citiesUnlocked.Length; i++)
		{
			if (i <= Global.totalCitiesImplemented && Global.citiesUnlocked[i] && Global.latestLevelUnlocked[i] <= num && !isSelectedCityIsSpaceStreet(i))
			{
				num = Global.latestLevelUnlocked[i];
				iLatestCityForQuest = i;
			}
		}
		AssignQuestBasedOnServerData();
	}

	private bool isSelectedCityIsSpaceStreet(int cityID)
	{
		if (Global.latestLevelUnlocked[cityID] > 30 && cityID == 14)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Entry point for gameplay events. Each argument becomes an e_QUEST_TYPE or e_QUEST_SUB_TYPE
	/// only when it is one, otherwise none. It works through the static instance, so Instance must
	/// have been read first.
	/// </summary>
	public static void OnEventForQuest<T, U>(T questType, U questSubType, int iValueFromGame = -1, int iStars = -1)
	{
		if (isDailyQuestEnabled == 0 || !Global.isDailyQuestGeneralOnBoardingDone)
		{
			return;
		}
		e_QUEST_TYPE _newQuestType = e_QUEST_TYPE.none;
		e_QUEST_SUB_TYPE _newQuestSubType = e_QUEST_SUB_TYPE.None;
		if (questType is e_QUEST_TYPE)
		{
			_newQuestType = (e_QUEST_TYPE)(object)questType;
		}
		if (questSubType is e_QUEST_SUB_TYPE)
		{
			_newQuestSubType = (e_QUEST_SUB_TYPE)(object)questSubType;
		}
		// Star and city-level events count only when CitySelectionState.isPlayButtonClicked is
		// true.
		if (!CitySelectionState.isPlayButtonClicked && (_newQuestType == e_QUEST_TYPE.StarsCollect || _newQuestType == e_QUEST_TYPE.CityLevels))
		{
			return;
		}
		if (_newQuestSubType != e_QUEST_SUB_TYPE.None)
		{
			// Progress is applied through UpdateQuestProgression or LevelWinningQuestProgression.
			// Both act on the first quest of this type, not on the loop item that matched.
			if (_newQuestType == e_QUEST_TYPE.CompleteLevels)
			{
				List<DailyQuest> list = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
				foreach (DailyQuest item in list)
				{
					if (_newQuestSubType == e_QUEST_SUB_TYPE.Levels && item.mDailyQuestSubType == _newQuestSubType)
					{
						instance.UpdateQuestProgression(_newQuestType);
					}
					else if ((_newQuestSubType == e_QUEST_SUB_TYPE.Unique_Levels && item.mDailyQuestSubType == _newQuestSubType) || (_newQuestSubType == e_QUEST_SUB_TYPE.Levels_Without_Losing_Customers && item.mDailyQuestSubType == _newQuestSubType))
					{
						instance.LevelWinningQuestProgression(_newQuestType, iValueFromGame);
					}
				}
			}
			else if (_newQuestType == e_QUEST_TYPE.ServeCustomers)
			{
				List<DailyQuest> list2 = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
				foreach (DailyQuest item2 in list2)
				{
					DailyQuestServerHandler.Instance.LoggerForQuest("SERVE CUSTOMER ::" + _newQuestSubType.ToString() + ":::::" + item2.mDailyQuestSubType);
					if (item2.mDailyQuestSubType == _newQuestSubType)
					{
						DailyQuestServerHandler.Instance.LoggerForQuest("SERVE CUSTOMER ::" + _newQuestSubType);
						instance.UpdateQuestProgression(_newQuestType);
					}
				}
			}
			else if (_newQuestType == e_QUEST_TYPE.StarsCollect)
			{
				List<DailyQuest> list3 = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
				if (list3 != null && list3.Count > 0)
				{
					DailyQuest dailyQuest = list3[0];
					// ProgressionUpdate runs even when the subtype does not match, so a quest
					// already at its target still completes here.
					if (!dailyQuest.m_bIsLocked && !dailyQuest.m_bIsCompleted)
					{
						if (dailyQuest.mDailyQuestSubType == e_QUEST_SUB_TYPE.Stars && _newQuestSubType == dailyQuest.mDailyQuestSubType)
						{
							instance.FireQuestStartedEvent(dailyQuest);
							dailyQuest.m_iProgression += iStars;
							instance.CallEventForProgression();
						}
						instance.ProgressionUpdate(dailyQuest);
					}
				}
			}
			else if (_newQuestType == e_QUEST_TYPE.Upgrades)
			{
				List<DailyQuest> list4 = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
				if (list4 != null && list4.Count > 0)
				{
					DailyQuest dailyQuest2 = list4[0];
					if (!dailyQuest2.m_bIsLocked && !dailyQuest2.m_bIsCompleted)
					{
						if (_newQuestSubType == dailyQuest2.mDailyQuestSubType)
						{
							instance.FireQuestStartedEvent(dailyQuest2);
							dailyQuest2.m_iProgression += iValueFromGame;
							instance.CallEventForProgression();
						}
						instance.ProgressionUpdate(dailyQuest2);
					}
				}
			}
		}
		else if (_newQuestType == e_QUEST_TYPE.CoinsCollect || _newQuestType == e_QUEST_TYPE.TipsCollect)
		{
			List<DailyQuest> list5 = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
			if (list5 != null && list5.Count > 0)
			{
				DailyQuest dailyQuest3 = list5[0];
				if (!dailyQuest3.m_bIsLocked && !dailyQuest3.m_bIsCompleted)
				{
					instance.FireQuestStartedEvent(dailyQuest3);
					dailyQuest3.m_iProgression += iValueFromGame;
					instance.CallEventForProgression();
					instance.ProgressionUpdate(dailyQuest3);
				}
			}
		}
		else if (_newQuestType == e_QUEST_TYPE.UniqueLevels)
		{
			instance.LevelWinningQuestProgression(_newQuestType, iValueFromGame);
		}
		else if (_newQuestType == e_QUEST_TYPE.CityLevels)
		{
			// Completes only when the quest's target level and city match the level just played.
			// Progress is set straight to 1, and the tier bump, unlock and toast are done here
			// instead of in ProgressionUpdate.
			List<DailyQuest> list6 = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
			if (list6 != null && list6.Count > 0)
			{
				DailyQuest dailyQuest4 = list6[0];
				if (!dailyQuest4.m_bIsLocked && !dailyQuest4.m_bIsCompleted && dailyQuest4.m_iTarget == Global.levelNumber && Global.cityID == dailyQuest4.m_cityID)
				{
					instance.FireQuestStartedEvent(dailyQuest4);
					dailyQuest4.m_iProgression = 1;
					instance.CallEventForProgression();
					dailyQuest4.m_bIsCompleted = true;
					int value = PlayerPrefs.GetInt(dailyQuest4.m_sPlayerPrefToChange, 1) + 1;
					PlayerPrefs.SetInt(dailyQuest4.m_sPlayerPrefToChange, value);
					instance.UnlockNextQuest(dailyQuest4);
					if (showToastEvent != null)
					{
						showToastEvent(true);
					}
					Global.gcSourcedDouble = dailyQuest4.m_iCoinRewards;
					Global.pcSourcedDouble = dailyQuest4.m_iGemRewards;
					Global.xpSourced = 0.0;
					Global.dailyQuestName = dailyQuest4.m_strEnglishTitleForAnalytics;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.quest_cleared);
				}
			}
		}
		else if (_newQuestType != e_QUEST_TYPE.CityLevels && _newQuestType != e_QUEST_TYPE.StarsCollect && _newQuestType != e_QUEST_TYPE.ServeCustomers)
		{
			instance.UpdateQuestProgression(_newQuestType);
		}
		if ((bool)DailyQuestUIHandler.Instance)
		{
			DailyQuestUIHandler.Instance.checkForEnablingNotificationBasedOnQuest();
		}
		instance.SerlizeDataAndSaveInPlayerPref();
		// Until the claim onboarding is done, any completed quest in the set requests it.
		if (Global.isDailyQuestClaimOnBoardingDone)
		{
			return;
		}
		foreach (DailyQuest item3 in list_DailyQuest)
		{
			if (item3.m_bIsCompleted)
			{
				Global.showOnBoardingForDailyQuest = true;
			}
		}
	}

	/// <summary>
	/// Sends quest_started only when progress is still 0. Callers invoke it before adding progress,
	/// so it fires once per quest.
	/// </summary>
	private void FireQuestStartedEvent(DailyQuest dailyQuest)
	{
		if (dailyQuest.m_iProgression == 0)
		{
			Global.dailyQuestName = dailyQuest.m_strEnglishTitleForAnalytics;
			Global.dailyQuestSubTitle = dailyQuest.mDailyQuestSubType.ToString();
			Global.dailyQuestID = dailyQuest.m_iTarget;
			if (dailyQuest.mDailyQuestType == e_QUEST_TYPE.CityLevels)
			{
				Global.dailyQuestID = 1;
			}
			if (Global.dailyQuestSubTitle == "null")
			{
				Global.dailyQuestSubTitle = string.Empty;
			}
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.quest_started);
		}
	}

	private void CallEventForProgression()
	{
		if (isQuestPresentInCurrentSet != null)
		{
			isQuestPresentInCurrentSet(true);
		}
	}

	/// <summary>
	/// Negating the level number when the play button route was not used keeps the two routes
	/// apart, so level 4 reached each way counts twice. Progress equals the number of distinct
	/// entries: levels 4, 4 and 7 give 2.
	/// </summary>
	private void LevelWinningQuestProgression(e_QUEST_TYPE _newQuestType, int iValueFromGame)
	{
		List<DailyQuest> list = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
		if (list == null || list.Count == 0)
		{
			return;
		}
		DailyQuest dailyQuest = list[0];
		if (!CitySelectionState.isPlayButtonClicked)
		{
			iValueFromGame *= -1;
		}
		if (!dailyQuest.m_iLevelNumberForContinuousLevelCount.Contains(iValueFromGame) && !dailyQuest.m_bIsLocked && !dailyQuest.m_bIsCompleted)
		{
			dailyQuest.m_iLevelNumberForContinuousLevelCount.Add(iValueFromGame);
			instance.FireQuestStartedEvent(dailyQuest);
			dailyQuest.m_iProgression = dailyQuest.m_iLevelNumberForContinuousLevelCount.Count;
			instance.CallEventForProgression();
			ProgressionUpdate(dailyQuest);
		}
	}

	private void UpdateQuestProgression(e_QUEST_TYPE _newQuestType)
	{
		List<DailyQuest> list = list_DailyQuest.Where((DailyQuest a) => a.mDailyQuestType == _newQuestType).ToList();
		if (list != null && list.Count != 0)
		{
			DailyQuest dailyQuest = list[0];
			if (!dailyQuest.m_bIsLocked && !dailyQuest.m_bIsCompleted)
			{
				instance.FireQuestStartedEvent(dailyQuest);
				dailyQuest.m_iProgression++;
				instance.CallEventForProgression();
				ProgressionUpdate(dailyQuest);
			}
		}
	}

	/// <summary>
	/// On reaching or passing the target, progress is clamped to the target and the quest is marked
	/// complete. The tier key is raised, for example from 0 to 1, so the next pick of this type and
	/// subtype uses the next reward tier. A missing key is treated as 1.
	/// </summary>
	private void ProgressionUpdate(DailyQuest _questData)
	{
		if (_questData.m_iProgression >= _questData.m_iTarget)
		{
			Global.gcSourcedDouble = _questData.m_iCoinRewards;
			Global.pcSourcedDouble = _questData.m_iGemRewards;
			Global.xpSourced = 0.0;
			Global.dailyQuestName = _questData.m_strEnglishTitleForAnalytics;
			Global.dailyQuestSubTitle = _questData.mDailyQuestSubType.ToString();
			Global.dailyQuestID = _questData.m_iTarget;
			if (_questData.mDailyQuestType == e_QUEST_TYPE.CityLevels)
			{
				Global.dailyQuestID = 1;
			}
			if (Global.dailyQuestSubTitle == "null")
			{
				Global.dailyQuestSubTitle = string.Empty;
			}
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.quest_cleared);
			_questData.m_iProgression = _questData.m_iTarget;
			_questData.m_bIsCompleted = true;
			int value = PlayerPrefs.GetInt(_questData.m_sPlayerPrefToChange, 1) + 1;
			PlayerPrefs.SetInt(_questData.m_sPlayerPrefToChange, value);
			if (showToastEvent != null)
			{
				showToastEvent(true);
			}
			UnlockNextQuest(_questData);
		}
	}

	/// <summary>
	/// m_iQuestID is one-based, so the index m_iQuestID points at the following slot. The last
	/// quest unlocks nothing.
	/// </summary>
	private void UnlockNextQuest(DailyQuest _questData)
	{
		if (_questData.m_iQuestID < list_DailyQuest.Count)
		{
			list_DailyQuest[_questData.m_iQuestID].m_bIsLocked = false;
		}
	}

	/// <summary>
	/// With the default -1, the progress of the UniqueLevels quest is cleared. With a level number,
	/// the CompleteLevels Unique_Levels quest is cleared only if that level, negated like in
	/// LevelWinningQuestProgression, is in its list. Completed or claimed quests are never cleared.
	/// </summary>
	public void ClearContinuousLevelArray(int levelNo = -1)
	{
		if (isDailyQuestEnabled == 0 || !Global.isDailyQuestGeneralOnBoardingDone)
		{
			return;
		}
		if (levelNo != -1 && !CitySelectionState.isPlayButtonClicked)
		{
			levelNo *= -1;
		}
		List<DailyQuest> list = list_DailyQuest.Where((DailyQuest a) => (levelNo == -1 && a.mDailyQuestType == e_QUEST_TYPE.UniqueLevels) || (levelNo != -1 && a.mDailyQuestType == e_QUEST_TYPE.CompleteLevels && a.mDailyQuestSubType == e_QUEST_SUB_TYPE.Unique_Levels)).ToList();
		if (list.Count > 0 && !list[0].m_bIsCompleted && !list[0].m_bIsClaimed && (levelNo == -1 || list[0].m_iLevelNumberForContinuousLevelCount.Contains(levelNo)))
		{
			list[0].m_iLevelNumberForContinuousLevelCount.Clear();
			list[0].m_iProgression = 0;
		}
	}
}
