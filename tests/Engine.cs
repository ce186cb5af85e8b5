using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of the tests: a fresh engine (no objects, time 0) and an empty data folder for each test.
public abstract class Engine
{
	protected Engine()
	{
		PlayerLoop.Reset();
		StandIn.DataFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Scenes.RegisterAll();
	}

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		PlayerLoop.Frame();
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
