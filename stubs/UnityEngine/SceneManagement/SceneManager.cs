// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are built by builders that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static Scene active;
		private static string pending;

		// Stand-in only: the builder creates the scene's objects.
		public static void Register(string name, Action build)
		{
			builders[name] = build;
		}

		public static Scene GetActiveScene()
		{
			return active;
		}

		public static void LoadScene(string sceneName)
		{
			if (!builders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pending = sceneName;
		}

		// Runs at the end of the frame in which LoadScene was called.
		internal static void LoadPending()
		{
			if (pending == null)
			{
				return;
			}
			string name = pending;
			pending = null;
			foreach (GameObject go in PlayerLoop.Objects())
			{
				if (!go.destroyed && !go.persistent && go.transform.parent == null)
				{
					PlayerLoop.DestroyNow(go);
				}
			}
			active = new Scene { name = name };
			Console.WriteLine("Scene: " + name);
			PlayerLoop.Build(builders[name]);
		}

		internal static void Reset()
		{
			active = new Scene();
			pending = null;
		}
	}
}
