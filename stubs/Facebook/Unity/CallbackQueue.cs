// Stand-in for the SDKs' native side (Facebook, Unity IAP, Google Play Games): their answers come back on a later frame through a hidden object, as the real plugins call back.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	internal sealed class CallbackQueue : MonoBehaviour
	{
		private static CallbackQueue runner;
		private readonly Queue<Action> pending = new Queue<Action>();

		internal static void Post(Action action)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("StandInSdkCallbacks");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<CallbackQueue>();
			}
			runner.pending.Enqueue(action);
		}

		private void Update()
		{
			for (int count = pending.Count; count > 0; count--)
			{
				pending.Dequeue()();
			}
		}
	}
}
