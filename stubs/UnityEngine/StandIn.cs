// Stand-in for the Unity engine: the stand-in's settings, the one place where environment variables are read.
using System;
using System.IO;

namespace UnityEngine
{
	public static class StandIn
	{
		private static string dataFolder;

		// GAME_DATA_DIR: folder for PlayerPrefs and persistentDataPath (default: "data" under the current directory).
		public static string DataFolder
		{
			get
			{
				if (dataFolder == null)
				{
					string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					dataFolder = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "data" : dir);
				}
				Directory.CreateDirectory(dataFolder);
				return dataFolder;
			}
			set
			{
				dataFolder = value == null ? null : Path.GetFullPath(value);
				PlayerPrefs.Reload();
			}
		}

		// GAME_SERVER_URL: where the code's server host names are pointed (e.g. http://127.0.0.1:8765); null when unset.
		public static string GameServer
		{
			get
			{
				string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
				return string.IsNullOrEmpty(url) ? null : url.TrimEnd('/');
			}
		}
	}
}
