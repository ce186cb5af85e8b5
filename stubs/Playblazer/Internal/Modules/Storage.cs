// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Storage): a user's app state, read and written in the local store.
using System.Collections.Generic;
using Playblazer.Internal.Util;

namespace Playblazer.Internal.Modules.Storage
{
	public class FetchStateRequest : BaseRequest
	{
		private readonly PBUser user;
		private readonly string version;
		private readonly List<string> keys;

		public FetchStateRequest(PBUser user, string version, List<string> keys, string TAG) : base(TAG)
		{
			this.user = user;
			this.version = version;
			this.keys = keys;
		}

		public override void Execute()
		{
			PBStore.Profile profile = null;
			PBStore.Use(profiles =>
			{
				profile = PBStore.Find(profiles, user);
				return false;
			});
			string what = "fetch state " + user.mode + "/" + user.id;
			if (profile == null)
			{
				PBDispatcher.Post(what + " -> no profile", () => Events.Storage.OnStateRetrievalFailed?.Invoke(new PBException("E_NO_PROFILE", "profile not found"), TAG));
				return;
			}
			Dictionary<string, string> state = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> pair in profile.state)
			{
				if (keys == null || keys.Contains(pair.Key))
				{
					state.Add(pair.Key, pair.Value);
				}
			}
			if (state.Count == 0)
			{
				PBDispatcher.Post(what + " -> state not found", () => Events.Storage.OnStateRetrievalFailed?.Invoke(new PBException("E_STATE_NOT_FOUND", "state not found"), TAG));
				return;
			}
			PBDispatcher.Post(what + " -> " + state.Count + " keys", () => Events.Storage.OnStateRetrieved?.Invoke(user, version, new PBAppState(state), TAG));
		}
	}

	public class UpdateStateRequest : BaseRequest
	{
		private readonly PBUser user;
		private readonly Dictionary<string, string> states;
		private readonly string version;

		public UpdateStateRequest(PBUser user, Dictionary<string, string> states, string version, string TAG) : base(TAG)
		{
			this.user = user;
			this.states = new Dictionary<string, string>(states);
			this.version = version;
		}

		public override void Execute()
		{
			Dictionary<string, string> stored = null;
			PBStore.Use(profiles =>
			{
				PBStore.Profile profile = PBStore.Find(profiles, user);
				if (profile == null)
				{
					return false;
				}
				foreach (KeyValuePair<string, string> pair in states)
				{
					profile.state[pair.Key] = pair.Value;
				}
				stored = profile.state;
				return true;
			});
			string what = "update state " + user.mode + "/" + user.id + " [" + string.Join(",", states.Keys) + "]";
			if (stored == null)
			{
				PBDispatcher.Post(what + " -> no profile", () => Events.Storage.OnStateUpdateFailed?.Invoke(new PBException("E_NO_PROFILE", "profile not found"), TAG));
				return;
			}
			PBDispatcher.Post(what, () => Events.Storage.OnStateUpdated?.Invoke(user, version, new PBAppState(stored), TAG));
		}
	}

	public class ListStateKeysRequest : BaseRequest
	{
		private readonly PBUser user;
		private readonly string version;

		public ListStateKeysRequest(PBUser user, string version, string TAG) : base(TAG)
		{
			this.user = user;
			this.version = version;
		}

		public override void Execute()
		{
			List<string> keys = null;
			PBStore.Use(profiles =>
			{
				PBStore.Profile profile = PBStore.Find(profiles, user);
				keys = profile == null ? null : new List<string>(profile.state.Keys);
				return false;
			});
			string what = "list state keys " + user.mode + "/" + user.id;
			if (keys == null)
			{
				PBDispatcher.Post(what + " -> no profile", () => Events.Storage.OnStateKeyRetrievalFailed?.Invoke(new PBException("E_NO_PROFILE", "profile not found"), TAG));
				return;
			}
			PBDispatcher.Post(what + " -> " + keys.Count, () => Events.Storage.OnStateKeysRetrieved?.Invoke(user, version, keys, TAG));
		}
	}
}
