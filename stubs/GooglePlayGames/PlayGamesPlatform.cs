// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): plain; sign-in succeeds for one local player on a later frame, sign-out signs out, reports are printed and succeed.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static PlayGamesPlatform instance;
		private readonly PlayGamesLocalUser user;

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform()); }
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		private PlayGamesPlatform()
		{
			user = new PlayGamesLocalUser(this);
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			instance = new PlayGamesPlatform();
			Debug.Log("[Play Games stand-in] initialised, saved games " + (configuration.EnableSavedGames ? "on" : "off"));
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in always reports success through the posted callback, without asking Google
			// Play Games.
			Facebook.Unity.CallbackQueue.Post(() =>
			{
				user.authenticated = true;
				Debug.Log("[Play Games stand-in] signed in as " + user.id);
				if (callback != null)
				{
					callback(true);
				}
			});
		}

		public void SignOut()
		{
			user.authenticated = false;
			Debug.Log("[Play Games stand-in] signed out");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("[Play Games stand-in] achievement " + achievementID + " progress " + progress);
			Answer(callback);
		}

		private void Answer(Action<bool> callback)
		{
			// The callback gets only whether the user is signed in, not a reply from Google Play
			// Games.
			bool signedIn = user.authenticated;
			if (callback != null)
			{
				Facebook.Unity.CallbackQueue.Post(() => callback(signedIn));
			}
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		private readonly PlayGamesPlatform platform;

		internal PlayGamesLocalUser(PlayGamesPlatform platform)
		{
			this.platform = platform;
		}

		public string id
		{
			get { return authenticated ? "local-gpg-player" : string.Empty; }
		}

		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			platform.Authenticate(callback);
		}
	}
}
