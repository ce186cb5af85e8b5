// Stand-in for the Playblazer backend SDK (Playblazer.PBUser): a player's profile on the server, looked up and changed in the local store.
using System.Collections.Generic;
using Playblazer.Internal.Modules.Storage;

namespace Playblazer
{
	public class PBUser
	{
		public string mode;
		public string id;

		private static string session;
		private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

		public PBUser(string mode, string id)
		{
			this.mode = mode;
			this.id = id;
		}

		private string Key
		{
			get { return mode + "/" + id; }
		}

		private static PBException NoProfile()
		{
			return new PBException("E_NO_PROFILE", "profile not found");
		}

		public static void Create(string mode, string id)
		{
			PBUser user = new PBUser(mode, id);
			bool created = false;
			PBStore.Use(profiles =>
			{
				if (PBStore.Find(profiles, user) != null)
				{
					return false;
				}
				PBStore.Profile profile = new PBStore.Profile { mode = mode, id = id };
				profile.attributes[mode == "guest" ? "deviceID" : mode == "fb" ? "fbid" : mode] = id;
				profiles.Add(profile);
				return created = true;
			});
			if (created)
			{
				PBDispatcher.Post("profile created " + user.Key, () => Events.UserProfile.OnProfileCreated?.Invoke(user, null));
			}
			else
			{
				PBDispatcher.Post("profile exists " + user.Key, () => Events.UserProfile.OnProfileCreationFailed?.Invoke(new PBException("E_PROFILE_EXISTS", "profile already exists"), null));
			}
		}

		public static void Search(IDictionary<string, string> queries, string TAG = null)
		{
			List<PBUser> found = new List<PBUser>();
			PBStore.Use(profiles =>
			{
				foreach (PBStore.Profile profile in profiles)
				{
					bool matches = true;
					foreach (KeyValuePair<string, string> query in queries)
					{
						string value;
						matches &= profile.attributes.TryGetValue(query.Key, out value) && value == query.Value;
					}
					if (matches)
					{
						found.Add(new PBUser(profile.mode, profile.id));
					}
				}
				return false;
			});
			string what = "profile search " + string.Join(",", queries) + " -> " + found.Count;
			if (found.Count > 0)
			{
				PBDispatcher.Post(what, () => Events.UserProfile.OnProfileSearchCompleted?.Invoke(found, TAG));
			}
			else
			{
				PBDispatcher.Post(what, () => Events.UserProfile.OnProfileSearchFailed?.Invoke(NoProfile(), TAG));
			}
		}

		public void Login()
		{
			bool exists = false;
			PBStore.Use(profiles =>
			{
				exists = PBStore.Find(profiles, this) != null;
				return false;
			});
			if (exists)
			{
				session = Key;
				PBDispatcher.Post("login " + Key, () => Events.UserProfile.OnLoginSucceeded?.Invoke(this, null));
			}
			else
			{
				PBDispatcher.Post("login " + Key + " -> no profile", () => Events.UserProfile.OnLoginFailed?.Invoke(NoProfile(), null));
			}
		}

		public void Logout(string TAG = null)
		{
			if (session == Key)
			{
				session = null;
				PBDispatcher.Post("logout " + Key, () => Events.UserProfile.OnLogoutSucceeded?.Invoke(this, TAG));
			}
			else
			{
				PBDispatcher.Post("logout " + Key + " -> not logged in", () => Events.UserProfile.OnLogoutFailed?.Invoke(new PBException("E_NOT_LOGGED_IN", "user not logged in"), TAG));
			}
		}

		public void SetAttribute(string key, string value)
		{
			attributes[key] = value;
		}

		public void UpdateProfile()
		{
			bool updated = false;
			PBStore.Use(profiles =>
			{
				PBStore.Profile profile = PBStore.Find(profiles, this);
				if (profile == null)
				{
					return false;
				}
				foreach (KeyValuePair<string, string> attribute in attributes)
				{
					profile.attributes[attribute.Key] = attribute.Value;
				}
				return updated = true;
			});
			if (updated)
			{
				PBDispatcher.Post("profile updated " + Key, () => Events.UserProfile.OnProfileUpdated?.Invoke(this, null));
			}
			else
			{
				PBDispatcher.Post("profile update " + Key + " -> no profile", () => Events.UserProfile.OnProfileUpdateFailed?.Invoke(NoProfile(), null));
			}
		}

		public void FetchAppState()
		{
			new FetchStateRequest(this, "latest", null, null).Execute();
		}

		public void UpdateAppState(Dictionary<string, string> states, string version)
		{
			new UpdateStateRequest(this, states, version, null).Execute();
		}
	}
}
