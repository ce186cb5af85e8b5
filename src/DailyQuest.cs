/*
 * Holds the saved state of one daily quest: its text keys, type, target and progress, reward
 * amounts and flags, and indices back into the parsed quest definitions. The class is
 * serializable, so JsonUtility can write it inside the quest save payload.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


[System.Serializable]
public class DailyQuest
{
	#region public variables

	public string m_strTitleKey;
	public string m_strDescriptionKey;

	public bool m_bIsCompleted;
	public bool m_bIsClaimed;
	public bool m_bIsCoinReward;
	public bool m_bIsGemReward;
	public bool m_bIsLocked;
	public bool m_bIsCitySpecific;

	public e_QUEST_TYPE mDailyQuestType;
	public e_QUEST_SUB_TYPE mDailyQuestSubType;

	public int m_iQuestID;
	public int m_iTarget;
	public int m_iProgression;
	public int m_iCoinRewards;
	public int m_iGemRewards;
	public int m_iXPRewards;
	public int m_iRepeatCount;
	public string m_sPlayerPrefToChange = string.Empty;
	public string m_strEnglishTitleForAnalytics = string.Empty;
	public int m_cityID = -1;
	/// <summary>
	/// -1 means no definition is assigned. Otherwise the value is read as a one-based index into
	/// the parsed definition list.
	/// </summary>
	public int m_iDailyQuestArrayID = -1;
	public int m_iDailyQuestSubArrayID = -1;
	public List<int> m_iLevelNumberForContinuousLevelCount = new List<int>();

	#endregion

	#region Reset datas

	/// <summary>
	/// Returns the quest to a blank, locked state. It clears progress, rewards and flags, sets IDs
	/// to -1 and types to none, and empties the level list in place. Title, description, quest ID
	/// and analytics title are left unchanged.
	/// </summary>
	public void ResetDailyQuestData()
	{
		m_iTarget = 0;
		m_iProgression = 0;
		m_bIsCitySpecific = false;
		m_bIsLocked = true;
		m_bIsCompleted = false;
		m_bIsClaimed = false;
		m_bIsGemReward = false;
		m_bIsCoinReward = false;
		m_cityID = -1;
		
		mDailyQuestType = e_QUEST_TYPE.none;
		mDailyQuestSubType = e_QUEST_SUB_TYPE.None;

		m_iCoinRewards = 0;
		m_iGemRewards = 0;
		m_iXPRewards = 0;

		m_iDailyQuestArrayID = -1;
		m_iDailyQuestSubArrayID = -1;

		m_iRepeatCount = 0;

		m_sPlayerPrefToChange = string.Empty;
		m_iLevelNumberForContinuousLevelCount.Clear();

	}

	#endregion
}
