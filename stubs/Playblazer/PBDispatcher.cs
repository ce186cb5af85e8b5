// Stand-in for the Playblazer backend SDK: hands each server answer to the game on the next frame, as a network reply would arrive.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Playblazer
{
	public class PBDispatcher : MonoBehaviour
	{
		private static PBDispatcher instance;
		private static readonly List<Action> pending = new List<Action>();
		private static string outage;

		// For tests only: from now until called with null, the server does not answer ("silent") or every answer is that
		// error ("network", "server").
		public static void StandInOutage(string kind)
		{
			outage = kind;
		}

		internal static void Post(string what, Action answer)
		{
			Debug.Log("Playblazer: " + what + (outage == null ? "" : " -> " + outage));
			if (outage == "silent")
			{
				return;
			}
			if (outage != null)
			{
				PBException error = new PBException(outage == "network" ? "E_NETWORK" : "E_SERVER", outage + " error");
				answer = outage == "network" ? () => Events.PBManager.OnNetworkError?.Invoke(error, null) : () => Events.PBManager.OnServerError?.Invoke(error, null);
			}
			if (instance == null)
			{
				GameObject go = new GameObject("Playblazer");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<PBDispatcher>();
			}
			pending.Add(answer);
		}

		private void Update()
		{
			for (int due = pending.Count; due > 0; due--)
			{
				Action answer = pending[0];
				pending.RemoveAt(0);
				answer();
			}
		}
	}
}
