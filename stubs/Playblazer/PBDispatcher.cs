// Stand-in for the Playblazer backend SDK: hands each server answer to the game on the next frame, as a network reply would arrive.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Playblazer
{
	internal class PBDispatcher : MonoBehaviour
	{
		private static PBDispatcher instance;
		private static readonly List<Action> pending = new List<Action>();

		internal static void Post(string what, Action answer)
		{
			Debug.Log("Playblazer: " + what);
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
