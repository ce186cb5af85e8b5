/*
 * Holds lists of milestone target counts together with their coin and gem rewards.
 */
using System.Collections.Generic;

public class DailyQuestMilestoneData
{
	public List<int> arr_iTargetCount;
	public List<int> arr_iCoinRewards;
	public List<int> arr_iGemRewards;
}
