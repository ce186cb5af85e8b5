// Stand-in for the TiltingPoint publisher SDK (tracking): each tracked event prints with its payload.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TiltingPoint
{
	public class TiltingPointSDK
	{
		public enum AdEventNames
		{
			rewarded_video_init_failure,
			ad_view,
			ad_clicked,
			ad_completed
		}

		public enum AdTypes
		{
			RewardedVideo
		}

		public static TiltingPointSDK Instance { get; } = new TiltingPointSDK();

		public void TrackCustomEvent(string eventName, Dictionary<string, object> parameters = null, bool sendNow = false)
		{
			Console.WriteLine("[TiltingPoint] " + eventName + " " + Payload(parameters));
		}

		public void TrackAdEvent(AdEventNames eventName, AdTypes adType, string location, string placement, string network, string rewardName, string value, Dictionary<string, object> parameters, bool sendNow)
		{
			Console.WriteLine("[TiltingPoint] " + eventName + " {type: " + adType + ", location: " + location + ", placement: " + placement + ", network: " + network + ", reward: " + rewardName + "} " + Payload(parameters));
		}

		private static string Payload(Dictionary<string, object> parameters)
		{
			return parameters == null ? "{}" : "{" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}";
		}
	}
}
