// Stand-in for the AWS SDK for Unity (Mobile Analytics): an event with its attributes and metrics.
using System.Collections.Generic;
using System.Linq;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
	public class CustomEvent
	{
		public string EventType { get; private set; }
		public Dictionary<string, string> AllAttributes { get; } = new Dictionary<string, string>();
		public Dictionary<string, double> AllMetrics { get; } = new Dictionary<string, double>();

		public CustomEvent(string eventType)
		{
			EventType = eventType;
		}

		public void AddAttribute(string attributeName, string attributeValue)
		{
			AllAttributes[attributeName] = attributeValue;
		}

		public void AddMetric(string metricName, double metricValue)
		{
			AllMetrics[metricName] = metricValue;
		}

		public override string ToString()
		{
			return EventType + " {" + string.Join(", ", AllAttributes.Select(a => a.Key + ": " + a.Value).Concat(AllMetrics.Select(m => m.Key + ": " + m.Value))) + "}";
		}
	}
}
