// Stand-in for the Facebook SDK (Facebook.Unity.AccessToken): the one local user's token, kept in a file in the data folder across runs as the real SDK keeps it.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Facebook.Unity
{
	public class AccessToken
	{
		internal const string LocalUserId = "local-fb-user";
		internal const string LocalUserName = "Local Player";
		internal const string LocalUserGender = "male";

		public static AccessToken CurrentAccessToken { get; private set; }

		public string UserId { get; private set; }
		public string TokenString { get; private set; }
		public DateTime ExpirationTime { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }

		/// <summary>
		/// This stub makes the token up locally, with a fixed user id and an expiry 60 days after
		/// the grant. The real SDK takes these values from Facebook's log-in answer.
		/// </summary>
		private AccessToken(IEnumerable<string> permissions, DateTime granted)
		{
			UserId = LocalUserId;
			TokenString = "local-fb-token-" + granted.Ticks;
			ExpirationTime = granted.AddDays(60);
			Permissions = new List<string>(permissions);
		}

		private static string TokenFile
		{
			get { return Path.Combine(StandIn.DataFolder, "facebook-token.txt"); }
		}

		internal static void Restore()
		{
			if (CurrentAccessToken == null && File.Exists(TokenFile))
			{
				DateTime granted = File.GetLastWriteTimeUtc(TokenFile);
				if (granted.AddDays(60) > DateTime.UtcNow)
				{
					CurrentAccessToken = new AccessToken(File.ReadAllText(TokenFile).Split(',', StringSplitOptions.RemoveEmptyEntries), granted);
				}
			}
		}

		internal static AccessToken Grant(IEnumerable<string> permissions)
		{
			HashSet<string> all = new HashSet<string>(permissions ?? new string[0]);
			if (CurrentAccessToken != null)
			{
				all.UnionWith(CurrentAccessToken.Permissions);
			}
			File.WriteAllText(TokenFile, string.Join(",", all));
			CurrentAccessToken = new AccessToken(all, DateTime.UtcNow);
			return CurrentAccessToken;
		}

		internal static void Clear()
		{
			CurrentAccessToken = null;
			File.Delete(TokenFile);
		}

		public override string ToString()
		{
			return string.Format("AccessToken(UserId: {0}, TokenString: {1}, ExpirationTime: {2:u}, Permissions: [{3}])", UserId, TokenString, ExpirationTime, string.Join(", ", Permissions));
		}
	}
}
