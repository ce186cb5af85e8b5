/*
 * Serializable snapshot of player counters and timestamps. Times and the launch date are kept as
 * strings, and IAP details are kept in iapData.
 */
using System;

namespace TopicsAndProperties
{
	[Serializable]
	public class PropertiesData
	{
		public int totalAdsViewed;
		public string firstLaunchDate;
		public int sessionCount;
		public int challengeCountForAnalytics;
		public int totalOffersCompleted;
		public int statPastaLevel;
		public int totalPartiesStarted;
		public IapData iapData;
		public int totalChallengesBoughtin;
		public string lastPartyStartTime;
		public string lastPartyClaimTime;
		public float totalUsdSpentOnIap;
	}
}
