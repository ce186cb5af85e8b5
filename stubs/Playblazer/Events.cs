// Stand-in for the Playblazer backend SDK: the events through which the server's answers reach the game.
using System;
using System.Collections.Generic;

namespace Playblazer
{
	public static class Events
	{
		public static class Storage
		{
			public static Action<PBUser, string, PBAppState, string> OnStateRetrieved;
			public static Action<PBException, string> OnStateRetrievalFailed;
			public static Action<PBUser, string, PBAppState, string> OnStateUpdated;
			public static Action<PBException, string> OnStateUpdateFailed;
			public static Action<PBUser, string, List<string>, string> OnStateKeysRetrieved;
			public static Action<PBException, string> OnStateKeyRetrievalFailed;
		}

		public static class UserProfile
		{
			public static Action<PBUser, string> OnLoginSucceeded;
			public static Action<PBException, string> OnLoginFailed;
			public static Action<PBUser, string> OnLogoutSucceeded;
			public static Action<PBException, string> OnLogoutFailed;
			public static Action<PBUser, string> OnProfileCreated;
			public static Action<PBException, string> OnProfileCreationFailed;
			public static Action<List<PBUser>, string> OnProfileSearchCompleted;
			public static Action<PBException, string> OnProfileSearchFailed;
			public static Action<PBUser, string> OnProfileUpdated;
			public static Action<PBException, string> OnProfileUpdateFailed;
		}

		// The stand-in's store is local: a network or server error arises only in a test's outage (PBDispatcher.StandInOutage).
		public static class PBManager
		{
			public static Action<PBException, string> OnNetworkError;
			public static Action<PBException, string> OnServerError;
			public static Action<PBException, string> OnServerMaintenanceError;
		}
	}
}
