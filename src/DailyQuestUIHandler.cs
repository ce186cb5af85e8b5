/*
 * Drives the daily quest panel. It shows the quest button by the manager's enabled flag and fills
 * one UI slot for each quest in DailyQuestManager.list_DailyQuest. A notification icon stays lit
 * while any quest is completed but unclaimed. Milestone progress is the claimed-quest total
 * divided by the milestone size. Claiming a milestone spends that many claims, sends coin and gem
 * fly-outs toward their targets, raises the milestone counters and asks the manager for the next
 * reward. All quest data lives in DailyQuestManager; this class reads and updates it and shows the
 * result.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class DailyQuestUIHandler : MonoBehaviour
{
	public enum e_CurrentPage
	{
		QuestDetailsPopUOt
	}

	private static DailyQuestUIHandler _instance;

	/// <summary>
	/// Nothing registers the instance in Awake, so the first access searches the scene and caches
	/// the result.
	/// </summary>
	public static DailyQuestUIHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<DailyQuestUIHandler>();
			}
			return _instance;
		}
	}

	public static bool isDailyQuestAnimationPlaying;

	public bool isUIActive;
	public bool showOnBoardingInCitySelection;
	public e_CurrentPage mCurrentPage;

	public GameObject questButton;
	public GameObject questUI;
	public GameObject[] questUIObjects;
	public GameObject notificationIcon;
	public GameObject onBoardingForDailyQuest;
	public GameObject go_UnClaimedQuestUI;
	public GameObject go_partyBusRewardpopUp;
	public Text refreshTimerText;
	public Image topProgressBar;
	public Transform coinTarget;
	public Transform gemTarget;

	public void EnableDailyQuest()
	{
		questButton.SetActive(DailyQuestManager.isDailyQuestEnabled == 1);
		checkForEnablingNotificationBasedOnQuest();
	}

	public void OnClickShowUIButton()
	{
		isUIActive = true;
		mCurrentPage = e_CurrentPage.QuestDetailsPopUOt;
		questUI.SetActive(true);
		Global.isDailyQuestGeneralOnBoardingDone = true;
		EnableQuestUI();
	}

	public void EnableQuestUI()
	{
		for (int i = 0; i < questUIObjects.Length; i++)
		{
			// With 5 slots and 3 quests, slots 3 and 4 are hidden and slots 0 to 2 get quest
			// numbers 1 to 3.
			bool hasQuest = i < DailyQuestManager.list_DailyQuest.Count;
			questUIObjects[i].SetActive(hasQuest);
			if (hasQuest)
			{
				questUIObjects[i].GetComponent<UIForDailyQuest>().SetQuest(DailyQuestManager.list_DailyQuest[i], i + 1);
			}
		}
		ResetTopProgressBar();
		checkForEnablingNotificationBasedOnQuest();
	}

	public void OnBack()
	{
		isUIActive = false;
		questUI.SetActive(false);
		onBoardingForDailyQuest.SetActive(false);
	}

	public void SetNotificationVisibility(bool isVisible)
	{
		notificationIcon.SetActive(isVisible);
	}

	public void checkForEnablingNotificationBasedOnQuest()
	{
		// The icon shows if at least one quest is completed and not yet claimed.
		SetNotificationVisibility(DailyQuestManager.list_DailyQuest.Exists(q => q.m_bIsCompleted && !q.m_bIsClaimed));
	}

	public void ShowUnclaimedQuestUI()
	{
		go_UnClaimedQuestUI.SetActive(true);
	}

	public void CloseUnlockedQuestUI()
	{
		go_UnClaimedQuestUI.SetActive(false);
	}

	public void OnClickClaimMilestone()
	{
		// Does nothing until enough quests have been claimed to fill a milestone.
		if (DailyQuestManager.iTotalQuestClaimedOverAll < DailyQuestManager.iTotalDailyQuesForMilestone)
		{
			return;
		}
		int milestoneId = DailyQuestManager.list_DailyQuest.Count + 1;
		GenerateCollectableCoins.instance.GenerateCoinsForQuest(1, topProgressBar.transform.position, coinTarget.position, milestoneId);
		GenerateCollectableCoins.instance.GenerateGoldForQuest(1, topProgressBar.transform.position, gemTarget.position, milestoneId);
		// Subtracting instead of zeroing carries any excess: with 7 claimed and a milestone of 5,
		// 2 remain toward the next one.
		DailyQuestManager.iTotalQuestClaimedOverAll -= DailyQuestManager.iTotalDailyQuesForMilestone;
		DailyQuestManager.Instance.iDailyQuestMilestoneClaimed_LifeTime++;
		DailyQuestManager.iDailyQuestMilestoneRepeatCount++;
		DailyQuestManager.Instance.SetMileStoneReward();
		ResetTopProgressBar();
	}

	public void ResetTopProgressBar()
	{
		int target = DailyQuestManager.iTotalDailyQuesForMilestone;
		// Clamped to 0..1, and a milestone size of 0 gives an empty bar instead of dividing by
		// zero.
		topProgressBar.fillAmount = target > 0 ? Mathf.Clamp01((float)DailyQuestManager.iTotalQuestClaimedOverAll / target) : 0f;
	}

	public void ShowOnBoardingForDailyQuest()
	{
		onBoardingForDailyQuest.SetActive(true);
	}

	public void UpdateRefreshTimer(string remainingTime)
	{
		refreshTimerText.text = remainingTime;
	}

	public void ShowAutoRewardForPartyBus()
	{
		// Sets the manager's party bus reward flag before the popup opens.
		DailyQuestManager.Instance.iDailyQuestPartyBusReward = 1;
		go_partyBusRewardpopUp.SetActive(true);
	}

	public void CloseAutoRewardForPartyBus()
	{
		go_partyBusRewardpopUp.SetActive(false);
	}
}
