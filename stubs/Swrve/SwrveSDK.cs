// Stand-in for the Swrve SDK (analytics, A/B tests): each event and user property update prints with its payload; A/B resources answer their defaults.
using System;
using System.Collections.Generic;
using System.Linq;
using Swrve.ResourceManager;

public class SwrveSDK
{
	public SwrveResourceManager ResourceManager { get; } = new SwrveResourceManager();

	public void NamedEvent(string name, Dictionary<string, string> payload = null)
	{
		Console.WriteLine("[Swrve] " + name + " " + Format(payload));
	}

	public void UserUpdate(Dictionary<string, string> attributes)
	{
		Console.WriteLine("[Swrve] user update " + Format(attributes));
	}

	private static string Format(Dictionary<string, string> values)
	{
		return values == null ? "{}" : "{" + string.Join(", ", values.Select(v => v.Key + ": " + v.Value)) + "}";
	}
}
