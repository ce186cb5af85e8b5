// Stand-in for the Unity engine (UnityEngine.Time): simulated time, advanced by PlayerLoop one fixed step a frame.
namespace UnityEngine
{
	public static class Time
	{
		public const float Step = 1f / 30f;
		private static float scale = 1f;
		internal static double scaledClock;
		internal static double unscaledClock;

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		public static float deltaTime { get; private set; }

		public static float unscaledDeltaTime { get; private set; }

		public static float time
		{
			get { return (float)scaledClock; }
		}

		public static float unscaledTime
		{
			get { return (float)unscaledClock; }
		}

		/// <summary>
		/// Unlike Unity, which reads the real clock, this stub returns the simulated unscaled
		/// clock, which moves only 1/30 s per Advance.
		/// </summary>
		public static float realtimeSinceStartup
		{
			get { return (float)unscaledClock; }
		}

		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = Step;
			deltaTime = Step * scale;
			unscaledClock += 1.0 / 30.0;
			scaledClock += scale / 30.0;
		}

		internal static void Reset()
		{
			scale = 1f;
			deltaTime = unscaledDeltaTime = 0f;
			scaledClock = unscaledClock = 0.0;
			frameCount = 0;
		}
	}
}
