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

		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);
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
	}

	public class LocalUser : ILocalUser
	{
		public string id
		{
			get { return "local-player"; }
		}

		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("[Social] signed in as " + id);
			callback?.Invoke(true);
		}
	}
}
