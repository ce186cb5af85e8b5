// Stand-in for the ironSource SDK (ads): a rewarded video is available once initialised; showing one plays it at once and reports opened, started, ended, rewarded, closed on the next frames.
using System;
using System.Collections.Generic;

public class IronSource
{
	public static IronSource Agent { get; } = new IronSource();

	// The stand-in's publisher dashboard: reward name and amount per placement; any other placement gets the SDK's default reward.
	public static readonly Dictionary<string, IronSourcePlacement> Placements = new Dictionary<string, IronSourcePlacement>
	{
		{ "Capped_TV", new IronSourcePlacement("Capped_TV", "Coins", 240) },
		{ "Free_Coins", new IronSourcePlacement("Free_Coins", "Coins", 20) },
		{ "Level_Earning_Booster", new IronSourcePlacement("Level_Earning_Booster", "Percent", 30) },
		{ "Exterior_Upgrade_Speedup", new IronSourcePlacement("Exterior_Upgrade_Speedup", "Percent", 50) },
		{ "Free_Spin", new IronSourcePlacement("Free_Spin", "Spin", 240) }
	};

	private string appKey;

	public void init(string appKey)
	{
		this.appKey = appKey;
		Console.WriteLine("[IronSource] init " + appKey);
	}

	public void setAdaptersDebug(bool enabled)
	{
	}

	public void onApplicationPause(bool isPaused)
	{
	}

	public IronSourcePlacement getPlacementInfo(string placementName)
	{
		IronSourcePlacement placement;
		if (!Placements.TryGetValue(placementName, out placement))
		{
			placement = new IronSourcePlacement(placementName, "Virtual Item", 1);
		}
		return placement;
	}

	public bool isRewardedVideoAvailable()
	{
		return appKey != null;
	}

	public bool isRewardedVideoPlacementCapped(string placementName)
	{
		return false;
	}

	public void showRewardedVideo(string placementName)
	{
		Console.WriteLine("[IronSource] showRewardedVideo " + placementName);
		if (!isRewardedVideoAvailable())
		{
			IronSourceEvents.Post(IronSourceEvents.ShowFailed(new IronSourceError(509, "Show Fail - No ads to show")));
			return;
		}
		IronSourcePlacement placement = getPlacementInfo(placementName);
		IronSourceEvents.Post(IronSourceEvents.Opened, IronSourceEvents.Started, IronSourceEvents.Ended, IronSourceEvents.Rewarded(placement), IronSourceEvents.Closed);
	}
}
