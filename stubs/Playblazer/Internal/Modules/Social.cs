// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Modules.Social): the friend graph; nobody has friends here.
using UnityEngine;

namespace Playblazer.Internal.Modules.Social
{
	public static class Manager
	{
		public static void Unfriend(PBUser actor, PBUser friend, bool confirm, string TAG)
		{
			Debug.Log("Playblazer: unfriend " + friend.mode + "/" + friend.id);
		}
	}
}
