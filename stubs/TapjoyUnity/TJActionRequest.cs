// Stand-in for the Tapjoy SDK (offer wall): a reward or purchase request that the game completes.
using System;

namespace TapjoyUnity
{
	public class TJActionRequest
	{
		public void Completed()
		{
			Console.WriteLine("[Tapjoy] action request completed");
		}
	}
}
