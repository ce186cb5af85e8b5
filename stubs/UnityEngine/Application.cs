// Stand-in for the Unity engine (UnityEngine.Application): an Android player whose data folder is StandIn.DataFolder.
using System;
using System.Globalization;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	public enum SystemLanguage
	{
		Arabic,
		Chinese,
		English,
		French,
		German,
		Italian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Turkish,
		Unknown
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		// Set by Quit; the host stops when it sees it.
		public static bool hasQuit { get; internal set; }

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static string persistentDataPath
		{
			get { return StandIn.DataFolder; }
		}

		// The device's language is the machine's UI culture; the invariant (C) culture counts as English.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (culture.Parent.Name.Length > 0)
				{
					culture = culture.Parent;
				}
				SystemLanguage language;
				return culture.Name.Length == 0 ? SystemLanguage.English : Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			hasQuit = true;
		}
	}
}
