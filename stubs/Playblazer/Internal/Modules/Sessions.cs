// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Sessions): game sessions; there are none to be notified about.
using UnityEngine;

namespace Playblazer.Internal.Modules.Sessions
{
	public class PBSession
	{
		public PBSession(string sess_id)
		{
		}
	}

	public static class Manager
	{
		public static void RegisterNotificationHandlers()
		{
			Debug.Log("Playblazer: session notification handlers registered");
		}
	}
}
