// Stand-in for the Tapjoy SDK (offer wall): a placement whose content is always ready; showing it opens and closes the wall without an offer completed.
using System;

namespace TapjoyUnity
{
	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;

		private readonly string name;
		private bool contentAvailable;

		private TJPlacement(string name)
		{
			this.name = name;
		}

		public static TJPlacement CreatePlacement(string placementName)
		{
			return new TJPlacement(placementName);
		}

		/// <summary>
		/// Events fire before this returns, unlike the Tapjoy SDK, where they follow a network
		/// reply, so a handler added after the call misses them.
		/// </summary>
		public void RequestContent()
		{
			if (!Tapjoy.IsConnected)
			{
				OnRequestFailure?.Invoke(this, "Tapjoy is not connected");
				return;
			}
			contentAvailable = true;
			OnRequestSuccess?.Invoke(this);
			OnContentReady?.Invoke(this);
		}

		public bool IsContentAvailable()
		{
			return contentAvailable;
		}

		public void ShowContent()
		{
			Console.WriteLine("[Tapjoy] ShowContent " + name);
			if (!contentAvailable)
			{
				return;
			}
			OnContentShow?.Invoke(this);
			OnContentDismiss?.Invoke(this);
		}
	}
}
