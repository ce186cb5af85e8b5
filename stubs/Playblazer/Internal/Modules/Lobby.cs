// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Lobby): opponent matching; no other players, so nothing is found.
using System.Collections.Generic;
using UnityEngine;

namespace Playblazer.Internal.Modules.Lobby
{
	public enum LobbyFilter
	{
		LEVEL
	}

	public static class Manager
	{
		public static void FindOpponents(PBUser user, LobbyFilter filter, float delta, int start, int limit, string TAG)
		{
			Debug.Log("Playblazer: find opponents by " + filter + " -> none");
		}

		public static void FindRandomOpponents(PBUser user, LobbyFilter filter, float delta, float epsilon, int limit, bool exclude_friends, bool online_only, IDictionary<string, string> custom_queries, string TAG)
		{
			Debug.Log("Playblazer: find random opponents by " + filter + " -> none");
		}
	}
}
