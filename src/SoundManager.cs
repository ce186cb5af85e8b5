/*
 * Plays background music and sound effects, loading clips by SoundState name and caching them. One
 * instance survives scene loads. Music runs on bgMusicSource, with volume fades driven by a
 * coroutine kept in bgFade. Single-shot effects share sfxSource. Looping or repeated effects each
 * get an AudioSource added to this object and tracked in sfxSourceList until they are removed.
 * Mute settings are taken from Global in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource bgMusicSource;
	public AudioSource sfxSource;
	public float bgFadeTime = 0.5f;

	private static SoundManager _instance;
	private readonly Dictionary<SoundState, AudioClip> clips = new Dictionary<SoundState, AudioClip>();
	private readonly List<AudioSource> sfxSourceList = new List<AudioSource>();
	private Coroutine bgFade;

	public static SoundManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SoundManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		// The first instance claims the singleton and is kept across scenes; a later duplicate
		// removes its component and skips setup.
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this)
		{
			Destroy(this);
			return;
		}
		if (bgMusicSource == null)
		{
			bgMusicSource = gameObject.AddComponent<AudioSource>();
		}
		if (sfxSource == null)
		{
			sfxSource = gameObject.AddComponent<AudioSource>();
		}
		bgMusicSource.mute = !Global.isBGMusicOn;
		sfxSource.mute = !Global.isSfxOn;
	}

	private AudioClip GetClip(SoundState state)
	{
		AudioClip clip;
		// A missing resource loads as null and is cached as null too, so it is looked up only
		// once; e.g. SFX_BUTTON_TAP loads "Sounds/SFX_BUTTON_TAP".
		if (!clips.TryGetValue(state, out clip))
		{
			clip = Resources.Load<AudioClip>("Sounds/" + state);
			clips[state] = clip;
		}
		return clip;
	}

	// loops 0 plays the clip once on the shared source; any other value plays it on a source of
	// its own, looping while loops is negative, which MuteAllSFXFromList and RemoveAllSFXFromList manage.
	public void PlaySFX(SoundState state, int loops = 0)
	{
		if (!Global.isSfxOn)
		{
			return;
		}
		AudioClip clip = GetClip(state);
		if (loops == 0)
		{
			sfxSource.PlayOneShot(clip);
			return;
		}
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = loops < 0;
		source.mute = sfxSource.mute;
		source.Play();
		sfxSourceList.Add(source);
	}

	// loops -1 loops the music; fadeTime 0 starts it at full volume at once.
	public void PlayBGSound(SoundState state, int loops = -1, float fadeTime = 0.5f)
	{
		// Any running fade is stopped first, so a fade-out begun by StopBGSound cannot stop the
		// new track when it ends.
		if (bgFade != null)
		{
			StopCoroutine(bgFade);
			bgFade = null;
		}
		AudioClip clip = GetClip(state);
		// Asking for the track that is already playing only restores full volume; it does not
		// restart the track.
		if (bgMusicSource.isPlaying && bgMusicSource.clip == clip)
		{
			bgMusicSource.volume = 1f;
			return;
		}
		bgMusicSource.clip = clip;
		bgMusicSource.loop = loops < 0;
		bgMusicSource.mute = !Global.isBGMusicOn;
		bgMusicSource.Play();
		if (fadeTime > 0f)
		{
			bgFade = StartCoroutine(FadeBG(0f, 1f, fadeTime, false));
		}
		else
		{
			bgMusicSource.volume = 1f;
		}
	}

	public void StopBGSound()
	{
		if (bgFade != null)
		{
			StopCoroutine(bgFade);
		}
		// The fade starts from the current volume rather than 1, so a half-faded track does not
		// jump; e.g. volume 0.6 falls to 0 over bgFadeTime and then stops.
		bgFade = StartCoroutine(FadeBG(bgMusicSource.volume, 0f, bgFadeTime, true));
	}

	public void StopBBQBG()
	{
		if (bgMusicSource.clip == GetClip(SoundState.SFX_BBQ_BG))
		{
			StopBGSound();
		}
		sfxSource.Stop();
		// The loop walks backwards because RemoveSFX takes entries out of the list, which would
		// skip items going forwards.
		for (int i = sfxSourceList.Count - 1; i >= 0; i--)
		{
			if (sfxSourceList[i].clip == GetClip(SoundState.SFX_BROTHPOT_HEATING))
			{
				RemoveSFX(i);
			}
		}
	}

	private IEnumerator FadeBG(float from, float to, float duration, bool stopAtEnd)
	{
		// Unscaled time keeps fades running when Time.timeScale is 0; e.g. from 0 to 1 over 0.5 s,
		// the volume is 0.5 at t = 0.25. A duration of 0 skips the loop and sets the end volume at
		// once.
		for (float t = 0f; t < duration; t += Time.unscaledDeltaTime)
		{
			bgMusicSource.volume = from + (to - from) * (t / duration);
			yield return null;
		}
		bgMusicSource.volume = to;
		if (stopAtEnd)
		{
			bgMusicSource.Stop();
		}
		bgFade = null;
	}

	public AudioSource[] GetSFXAudioSources()
	{
		return sfxSourceList.ToArray();
	}

	public void MuteAllSFXFromList(bool mute)
	{
		for (int i = 0; i < sfxSourceList.Count; i++)
		{
			sfxSourceList[i].mute = mute;
		}
	}

	public void RemoveAllSFXFromList()
	{
		for (int i = sfxSourceList.Count - 1; i >= 0; i--)
		{
			RemoveSFX(i);
		}
	}

	private void RemoveSFX(int index)
	{
		sfxSourceList[index].Stop();
		Destroy(sfxSourceList[index]);
		sfxSourceList.RemoveAt(index);
	}
}
