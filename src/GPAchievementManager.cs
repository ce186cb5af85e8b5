using UnityEngine;

public class GPAchievementManager
{
	public static readonly GPAchievementManager instance = new GPAchievementManager();

	// Reports an achievement to Google Play once the player has reached its level; a reported one is remembered.
	public void CheckGPAchievement(GPAchievementID achievementID)
	{
		string reportedKey = "GPAchievementReported_" + achievementID;
		if (!Social.localUser.authenticated || PlayerPrefsX.GetBool(reportedKey, false))
		{
			return;
		}
		if (PlayerExperience.PL >= CustomAchievementsManager.RequiredLevel(achievementID.ToString()))
		{
			Social.ReportProgress(achievementID.ToString(), 100.0, success =>
			{
				if (success)
				{
					PlayerPrefsX.SetBool(reportedKey, true);
				}
			});
		}
	}
}
