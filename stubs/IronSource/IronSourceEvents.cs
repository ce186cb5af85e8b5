// Stand-in for the ironSource SDK (ads): the object that receives the SDK's callbacks and raises them as events, one posted callback per frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IronSourceEvents : MonoBehaviour
{
	public static event Action onRewardedVideoAdOpenedEvent;
	public static event Action onRewardedVideoAdStartedEvent;
	public static event Action onRewardedVideoAdEndedEvent;
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action<IronSourcePlacement> onRewardedVideoAdClickedEvent;
	public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

	private static readonly Queue<Action> pending = new Queue<Action>();
	private static IronSourceEvents receiver;

	/// <summary>
	/// Callbacks queue here instead of coming from native code; making a new receiver drops any
	/// that are still queued.
	/// </summary>
	internal static void Post(params Action[] callbacks)
	{
		if (receiver == null)
		{
			pending.Clear();
			GameObject go = new GameObject("IronSourceEvents");
			DontDestroyOnLoad(go);
			receiver = go.AddComponent<IronSourceEvents>();
		}
		foreach (Action callback in callbacks)
		{
			pending.Enqueue(callback);
		}
	}

	internal static void Opened()
	{
		Console.WriteLine("[IronSource] onRewardedVideoAdOpenedEvent");
		onRewardedVideoAdOpenedEvent?.Invoke();
	}

	internal static void Started()
	{
		onRewardedVideoAdStartedEvent?.Invoke();
	}

	internal static void Ended()
	{
		onRewardedVideoAdEndedEvent?.Invoke();
	}

	internal static Action Rewarded(IronSourcePlacement placement)
	{
		return () =>
		{
			Console.WriteLine("[IronSource] onRewardedVideoAdRewardedEvent " + placement);
			onRewardedVideoAdRewardedEvent?.Invoke(placement);
		};
	}

	internal static void Closed()
	{
		Console.WriteLine("[IronSource] onRewardedVideoAdClosedEvent");
		onRewardedVideoAdClosedEvent?.Invoke();
	}

	internal static Action ShowFailed(IronSourceError error)
	{
		return () =>
		{
			Console.WriteLine("[IronSource] onRewardedVideoAdShowFailedEvent " + error);
			onRewardedVideoAdShowFailedEvent?.Invoke(error);
		};
	}

	void Update()
	{
		// One callback runs per frame, so a shown video's five events span five frames.
		if (pending.Count > 0)
		{
			pending.Dequeue()();
		}
	}
}
