// Stand-in for the AWS SDK for Unity (Mobile Analytics): one manager per app id; session changes and recorded events print.
using System;
using System.Collections.Generic;
using Amazon.Runtime;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
	public class MobileAnalyticsManager
	{
		private static readonly Dictionary<string, MobileAnalyticsManager> managers = new Dictionary<string, MobileAnalyticsManager>();

		private readonly string appId;

		private MobileAnalyticsManager(string appId)
		{
			this.appId = appId;
		}

		/// <summary>
		/// Credentials go unused here, and sessions and events only print to the console. The real
		/// manager sends them to AWS.
		/// </summary>
		public static MobileAnalyticsManager GetOrCreateInstance(string appId, AWSCredentials credentials, RegionEndpoint regionEndpoint)
		{
			MobileAnalyticsManager manager;
			if (!managers.TryGetValue(appId, out manager))
			{
				manager = new MobileAnalyticsManager(appId);
				managers[appId] = manager;
				Console.WriteLine("[Amazon] session start " + appId + " " + regionEndpoint);
			}
			return manager;
		}

		public void ResumeSession()
		{
			Console.WriteLine("[Amazon] session resume " + appId);
		}

		public void PauseSession()
		{
			Console.WriteLine("[Amazon] session pause " + appId);
		}

		public void RecordEvent(CustomEvent customEvent)
		{
			Console.WriteLine("[Amazon] " + customEvent);
		}
	}
}
