// Stand-in for the Facebook SDK (Facebook.Unity.FB): plain; init calls back, log-in succeeds for one local user with no friends, graph calls and requests answer from that user; answers come on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public static class FB
	{
		private static bool cancelNextLogin;
		private static string[] nextRecipients;

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return IsInitialized && AccessToken.CurrentAccessToken != null; }
		}

		// For tests only: the next log-in answers as if the user cancelled the dialog.
		public static void StandInCancelNextLogin()
		{
			cancelNextLogin = true;
		}

		// For tests only: the next request dialog answers as if the user picked these friends.
		public static void StandInPickNextRecipients(params string[] ids)
		{
			nextRecipients = ids;
		}

		/// <summary>
		/// Initialization finishes at once here, and onHideUnity and authResponse go unused. The
		/// real SDK calls onHideUnity when its own UI hides or shows the game.
		/// </summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			AccessToken.Restore();
			Debug.Log("[Facebook stand-in] Init");
			if (onInitComplete != null)
			{
				CallbackQueue.Post(() => onInitComplete());
			}
		}

		public static void ActivateApp()
		{
			RequireInit();
			Debug.Log("[Facebook stand-in] ActivateApp");
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		public static void LogOut()
		{
			RequireInit();
			AccessToken.Clear();
			Debug.Log("[Facebook stand-in] LogOut");
		}

		/// <summary>
		/// Nothing reaches the Graph API here. method and formData go unused, and GraphAnswer
		/// builds the answer from the local user.
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			RequireInit();
			Debug.Log("[Facebook stand-in] API " + method + " " + query);
			Result result = IsLoggedIn ? Result.Answer(GraphAnswer(query)) : Result.Fail("An active access token must be used to query information about the current user.");
			Answer(callback, result);
		}

		/// <summary>
		/// No request dialog is shown in this stub, and filters, excludeIds, maxRecipients and data
		/// go unused. The real SDK lets the user pick recipients.
		/// </summary>
		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			RequireInit();
			Debug.Log("[Facebook stand-in] AppRequest \"" + message + "\" " + title);
			Dictionary<string, object> answer = new Dictionary<string, object> { { "request", DateTime.UtcNow.Ticks.ToString() } };
			if (to == null && nextRecipients != null)
			{
				to = nextRecipients;
				nextRecipients = null;
			}
			if (to != null && to.Any())
			{
				answer["to"] = string.Join(",", to);
			}
			Answer(callback, IsLoggedIn ? Result.Answer(answer) : Result.Fail("Not logged in"));
		}

		/// <summary>
		/// Log-in succeeds without a dialog in this stub unless a cancel was queued, and it grants
		/// whatever permissions were asked for. The real SDK shows Facebook's log-in dialog.
		/// </summary>
		private static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			RequireInit();
			Result result;
			if (cancelNextLogin)
			{
				cancelNextLogin = false;
				result = Result.Cancel();
			}
			else
			{
				AccessToken token = AccessToken.Grant(permissions);
				result = Result.Answer(new Dictionary<string, object>
				{
					{ "user_id", token.UserId },
					{ "access_token", token.TokenString },
					{ "granted_permissions", string.Join(",", token.Permissions) },
					{ "expiration_timestamp", new DateTimeOffset(token.ExpirationTime).ToUnixTimeSeconds() }
				}, token);
			}
			Debug.Log("[Facebook stand-in] LogIn " + (result.Cancelled ? "cancelled" : "as " + AccessToken.LocalUserId));
			Answer(callback, result);
		}

		private static void Answer<T>(FacebookDelegate<T> callback, Result result) where T : class, IResult
		{
			if (callback != null)
			{
				CallbackQueue.Post(() => callback(result as T));
			}
		}

		private static void RequireInit()
		{
			if (!IsInitialized)
			{
				throw new InvalidOperationException("Facebook object is not yet loaded. Did you call FB.Init()?");
			}
		}

		// "/me?fields=a,b.limit(5)" answers the user's own fields, with every edge (friends, scores) empty; "me/friends" and other edges answer an empty list.
		private static Dictionary<string, object> GraphAnswer(string query)
		{
			string[] parts = query.Split('?');
			string path = parts[0].Trim('/');
			Dictionary<string, object> answer = new Dictionary<string, object>();
			if (path != "me")
			{
				answer["data"] = new List<object>();
				return answer;
			}
			answer["id"] = AccessToken.LocalUserId;
			string fields = parts.Length > 1 ? parts[1].Split('&').Where(p => p.StartsWith("fields=")).Select(p => p.Substring(7)).FirstOrDefault() : null;
			foreach (string field in SplitFields(fields ?? "id,name"))
			{
				string name = field.Split('.', '(', '{')[0].Trim();
				switch (name)
				{
					case "name":
						answer[name] = AccessToken.LocalUserName;
						break;
					case "gender":
						answer[name] = AccessToken.LocalUserGender;
						break;
					case "first_name":
					case "last_name":
						answer[name] = AccessToken.LocalUserName.Split(' ')[name == "first_name" ? 0 : 1];
						break;
					case "friends":
					case "scores":
						answer[name] = new Dictionary<string, object> { { "data", new List<object>() } };
						break;
				}
			}
			return answer;
		}

		private static IEnumerable<string> SplitFields(string fields)
		{
			int depth = 0;
			int start = 0;
			for (int i = 0; i <= fields.Length; i++)
			{
				char c = i < fields.Length ? fields[i] : ',';
				depth += c == '(' || c == '{' ? 1 : c == ')' || c == '}' ? -1 : 0;
				if (c == ',' && depth == 0)
				{
					yield return fields.Substring(start, i - start);
					start = i + 1;
				}
			}
		}
	}
}
