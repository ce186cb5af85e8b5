// Stand-in for the Adjust SDK (attribution): each tracked event prints with its payload.
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		internal readonly string eventToken;
		internal readonly Dictionary<string, string> callbackParameters = new Dictionary<string, string>();

		public AdjustEvent(string eventToken)
		{
			this.eventToken = eventToken;
		}

		public void addCallbackParameter(string key, string value)
		{
			callbackParameters[key] = value;
		}
	}

	public static class Adjust
	{
		/// <summary>
		/// Prints the event to the console instead of sending it to Adjust's servers as the real
		/// SDK does.
		/// </summary>
		public static void trackEvent(AdjustEvent adjustEvent)
		{
			string payload = string.Join(", ", adjustEvent.callbackParameters.Select(p => p.Key + ": " + p.Value));
			Console.WriteLine("[Adjust] " + adjustEvent.eventToken + " {" + payload + "}");
		}
	}
}
