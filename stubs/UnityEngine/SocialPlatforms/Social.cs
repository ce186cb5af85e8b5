// Stand-in for the Unity engine (UnityEngine.Social, UnityEngine.SocialPlatforms): plain; sign-in succeeds for one local user, reports are printed and succeed.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private static ISocialPlatform active;

		public static ISocialPlatform Active
		{
			get { return active ?? (active = new Local()); }
			set { active = value; }
		}

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }

		string userName { get; }

		bool authenticated { get; }

		void Authenticate(Action<bool> callback);

		void Authenticate(Action<bool, string> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}

	// The platform a device has when no other is activated.
	public class Local : ISocialPlatform
	{
		private readonly LocalUser user = new LocalUser();

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("[Social] achievement " + achievementID + " progress " + progress);
			callback?.Invoke(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("[Social] leaderboard " + board + " score " + score);
			callback?.Invoke(true);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("[Social] show achievements");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("[Social] show leaderboards");
		}
	}

	public class LocalUser : ILocalUser
	{
		public string id
		{
			get { return "local-player"; }
		}

		public string userName
		{
			get { return Environment.UserName; }
		}

		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("[Social] signed in as " + id);
			callback?.Invoke(true);
		}

		public void Authenticate(Action<bool, string> callback)
		{
			Authenticate(ok => callback?.Invoke(ok, null));
		}
	}
}
