/*
 * One daily quest row. SetQuest fills its texts and claim state from a DailyQuest. OnClickClaim
 * marks the quest claimed and sends flying coins or gems toward the HUD targets.
 * OnClaimAfterAddingCoins shows the claimed mark and refreshes the treasury and the quest
 * notification.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIForDailyQuest : MonoBehaviour
{
	public Text titleText;
	public Text progressText;
	public Text rewardText;
	public Button claimButton;
	public GameObject claimedMark;

	private DailyQuest quest;
	private int questId;

	public void SetQuest(DailyQuest dailyQuest, int id)
	{
		quest = dailyQuest;
		questId = id;
		titleText.text = Localization.Get(quest.m_strTitleKey);
		// Progress is capped at the target, so 7 of 5 shows "5/5".
		progressText.text = Math.Min(quest.m_iProgression, quest.m_iTarget) + "/" + quest.m_iTarget;
		// Only one reward shows: gems when m_bIsGemReward is set, otherwise coins. OnClickClaim
		// pays each kind whose amount is above 0.
		rewardText.text = (quest.m_bIsGemReward ? quest.m_iGemRewards : quest.m_iCoinRewards).ToString();
		claimButton.interactable = quest.m_bIsCompleted && !quest.m_bIsClaimed;
		claimedMark.SetActive(quest.m_bIsClaimed);
	}

	public void OnClickClaim()
	{
		if (quest == null || !quest.m_bIsCompleted || quest.m_bIsClaimed)
		{
			return;
		}
		// The quest is marked claimed before anything else, so a second tap fails the guard above.
		quest.m_bIsClaimed = true;
		claimButton.interactable = false;
		DailyQuestManager.Instance.ClaimQuest(quest);
		DailyQuestUIHandler handler = DailyQuestUIHandler.Instance;
		// Coins and gems fly from this row to the handler's coin and gem targets, tagged with
		// questId.
		if (quest.m_iCoinRewards > 0)
		{
			GenerateCollectableCoins.instance.GenerateCoinsForQuest(1, transform.position, handler.coinTarget.position, questId);
		}
		if (quest.m_iGemRewards > 0)
		{
			GenerateCollectableCoins.instance.GenerateGoldForQuest(1, transform.position, handler.gemTarget.position, questId);
		}
	}

	public void OnClaimAfterAddingCoins()
	{
		claimedMark.SetActive(true);
		MainMenuState.instance.UpdateTreasury();
		DailyQuestUIHandler.Instance.checkForEnablingNotificationBasedOnQuest();
	}
}
