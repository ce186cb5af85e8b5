// Stand-in for the Playblazer backend SDK (Playblazer.Internal.Util.Timer, TimerCallback): the server's clock, read from the machine clock.
using System;
using System.Globalization;

namespace Playblazer.Internal.Util
{
	public class Timer
	{
		public static void GetCurrentTime()
		{
			BaseRequest.timerOutput = "{\"time_str\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture) + "\"}";
		}
	}

	[Serializable]
	public class TimerCallback
	{
		public string time_str;
	}
}
