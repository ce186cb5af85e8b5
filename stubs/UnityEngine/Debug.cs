// Stand-in for the Unity engine (UnityEngine.Debug): log messages print to standard output.
using System;

namespace UnityEngine
{
	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public class Logger : ILogger
	{
		public bool logEnabled { get; set; } = true;
	}

	public static class Debug
	{
		public static ILogger unityLogger { get; } = new Logger();

		private static void Write(string level, object message)
		{
			if (unityLogger.logEnabled)
			{
				Console.WriteLine(level + message);
			}
		}

		public static void Log(object message)
		{
			Write("", message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning: ", message);
		}

		public static void LogError(object message)
		{
			Write("Error: ", message);
		}

		public static void LogException(Exception exception)
		{
			PlayerLoop.Errors.Add(exception);
			Write("Exception: ", exception);
		}
	}
}
