// Stand-in for the Unity engine (UnityEngine.Screen, SystemInfo, Input, KeyCode, Handheld): a 1920x1080 phone held landscape, as the game is played, on which nothing is pressed unless the host presses it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 1920; }
		}

		public static int height
		{
			get { return 1080; }
		}

		public static float dpi
		{
			get { return 420f; }
		}
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public static class SystemInfo
	{
		private static string uniqueId;
		private static string uniqueIdFolder;

		public static DeviceType deviceType
		{
			get { return DeviceType.Handheld; }
		}

		public static string deviceModel
		{
			get { return "Stand-in " + Environment.MachineName; }
		}

		public static string operatingSystem
		{
			get { return RuntimeInformation.OSDescription; }
		}

		// Made once and kept in the data folder, so it stays the same across runs.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (uniqueId == null || uniqueIdFolder != StandIn.DataFolder)
				{
					uniqueIdFolder = StandIn.DataFolder;
					string path = Path.Combine(StandIn.DataFolder, "device-id.txt");
					uniqueId = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
					if (uniqueId.Length == 0)
					{
						uniqueId = Guid.NewGuid().ToString("N");
						File.WriteAllText(path, uniqueId);
					}
				}
				return uniqueId;
			}
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		private static readonly Dictionary<KeyCode, int> pressedAt = new Dictionary<KeyCode, int>();

		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetKeyDown(KeyCode key)
		{
			return pressedAt.TryGetValue(key, out int frame) && frame == Time.frameCount;
		}

		// Stand-in only: the host presses a key (Escape is the phone's back button); GetKeyDown answers true during the next frame.
		public static void PressKey(KeyCode key)
		{
			pressedAt[key] = Time.frameCount + 1;
		}

		internal static void Reset()
		{
			pressedAt.Clear();
		}
	}

	public static class Handheld
	{
		public static void StopActivityIndicator()
		{
		}
	}
}
