// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Util.BaseRequest): a call to the server; modules without a store answer empty.
using UnityEngine;

namespace Playblazer.Internal.Util
{
	public class BaseRequest
	{
		public static string timerOutput;
		public static string gameDataFetched;

		protected readonly string TAG;

		protected BaseRequest(string TAG)
		{
			this.TAG = TAG;
		}

		public virtual void Execute()
		{
			Debug.Log("Playblazer: " + GetType().Name + " -> empty");
		}
	}
}
