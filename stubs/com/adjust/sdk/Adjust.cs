// Stand-in for the Adjust SDK (attribution): starting and each tracked event print with their payload.
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Sandbox,
		Production
	}

	public class AdjustConfig
	{
		internal readonly string appToken;
		internal readonly AdjustEnvironment environment;

		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
			this.appToken = appToken;
			this.environment = environment;
		}
	}

	public class AdjustEvent
	{
		internal readonly string eventToken;
		internal readonly Dictionary<string, string> callbackParameters = new Dictionary<string, string>();
		internal double? revenue;
		internal string currency;

		public AdjustEvent(string eventToken)
		{
			this.eventToken = eventToken;
		}

		public void addCallbackParameter(string key, string value)
		{
			callbackParameters[key] = value;
		}

		public void setRevenue(double amount, string currency)
		{
			revenue = amount;
			this.currency = currency;
		}
	}

	public static class Adjust
	{
		public static void start(AdjustConfig adjustConfig)
		{
			Console.WriteLine("[Adjust] start " + adjustConfig.appToken + " " + adjustConfig.environment);
		}

		public static void trackEvent(AdjustEvent adjustEvent)
		{
			string payload = string.Join(", ", adjustEvent.callbackParameters.Select(p => p.Key + ": " + p.Value));
			if (adjustEvent.revenue.HasValue)
			{
				payload += (payload.Length > 0 ? ", " : "") + "revenue: " + adjustEvent.revenue + " " + adjustEvent.currency;
			}
			Console.WriteLine("[Adjust] " + adjustEvent.eventToken + " {" + payload + "}");
		}
	}
}
