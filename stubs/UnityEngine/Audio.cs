// Stand-in for the Unity engine (UnityEngine.AudioClip, AudioSource, AudioListener): no sound; the play state, volume and mute are kept.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		private float sourceVolume = 1f;
		private bool playing;

		public AudioClip clip { get; set; }

		public bool mute { get; set; }

		public bool loop { get; set; }

		public float volume
		{
			get { return sourceVolume; }
			set { sourceVolume = Mathf.Clamp01(value); }
		}

		public bool isPlaying
		{
			get { return playing && isActiveAndEnabled; }
		}

		public void Play()
		{
			playing = clip != null;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}
}
