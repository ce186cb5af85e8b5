/*
 * Plays looping Christmas background music through one persistent AudioSource and keeps a single
 * instance. PlayBGSound picks a clip by state, starts a fade-in and plays it. Fades run as one
 * coroutine that moves the volume toward 1 or 0 by one unit per second. Mute follows
 * Global.isBGMusicOn at start and on each fade-in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChristmasMusicManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later copies destroy their own GameObject.
    /// </summary>
    private static ChristmasMusicManager _instance;

    public static bool startMusic = false;

    public static ChristmasMusicManager instance
    {
        get
        {
            // Falls back to a scene search; still null if no instance exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<ChristmasMusicManager>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }


    public AudioSource bgSoundPlay;
    public AudioClip[] christmasSoundClips; // 0: in-game loop 1: Bg loop   

    public void Start()
    {
        DontDestroyOnLoad(this);
        if (Global.isBGMusicOn)
            bgSoundPlay.mute = false;
        else
            bgSoundPlay.mute = true;
    }

    /// <summary>
    /// Holds the running fade, which is stopped before a new one starts so two fades never write
    /// the volume at once.
    /// </summary>
    IEnumerator coroutine;

    public void FadeOut(AudioSource audioSource, float FadeTime)
    {
        float startVolume = audioSource.volume;
        if (coroutine != null)
            StopCoroutine(coroutine);
        coroutine = FadeVolumeCoroutine(false);
        StartCoroutine(coroutine);

    }

    public void FadeIn(AudioSource audioSource, float FadeTime)
    {
        float targetVolume = 0.01f;

        if (!Global.isBGMusicOn)
            bgSoundPlay.mute = true;
        else
            bgSoundPlay.mute = false;

        // When Global.cityID is 14 in a scene whose name contains "City", the source is zeroed and
        // muted; the fade-up below still runs but stays silent.
        if (Global.cityID == 14)
        {
            if (SceneManager.GetActiveScene().name.Contains("City"))
            {
                bgSoundPlay.volume = 0f;
                bgSoundPlay.mute = true;
            }
        }

        if (coroutine != null)
            StopCoroutine(coroutine);
        coroutine = FadeVolumeCoroutine(true);
        StartCoroutine(coroutine);
    }

    IEnumerator FadeVolumeCoroutine(bool isVolumeUp)
    {
        float targetVolume = 1.0f;
        float currentVolume = bgSoundPlay.volume;
        float smoothnessValue = 1.0f;
        if (isVolumeUp)
            targetVolume = 1.0f;
        else
            targetVolume = 0f;
        if (isVolumeUp)
        {
            while (currentVolume < targetVolume)
            {
                // At 60 fps deltaTime is about 0.0167, so going from 0 to 1 takes about a second.
                currentVolume += Time.deltaTime * smoothnessValue;
                bgSoundPlay.volume = currentVolume;
                yield return null;
            }
        }
        else
        {
            while (currentVolume > targetVolume)
            {
                currentVolume -= Time.deltaTime * smoothnessValue;
                bgSoundPlay.volume = currentVolume;
                yield return null;
            }
            // Stays muted until a fade-in unmutes it.
            bgSoundPlay.mute = true;
        }
        yield return null;

    }



    public void PlayBGSound(ChristmasSoundState state)
    {
        // Needs at least two clips in christmasSoundClips; a null bgSoundPlay makes either case do
        // nothing.
        switch (state)
        {
            case ChristmasSoundState.bgChristmasInGameLoop:
                if (bgSoundPlay != null)
                {
                    FadeIn(bgSoundPlay, 0.5f);
                    bgSoundPlay.clip = christmasSoundClips[0];
                    bgSoundPlay.loop = true;
                    bgSoundPlay.Play();
                }
                break;
            case ChristmasSoundState.bgChristmasLoop:
                if (bgSoundPlay != null)
                {
                    FadeIn(bgSoundPlay, 0.5f);
                    bgSoundPlay.clip = christmasSoundClips[1];
                    bgSoundPlay.loop = true;
                    // Unlike the in-game case, Play is skipped when the source is already playing,
                    // so playback is not restarted.
                    if (!bgSoundPlay.isPlaying)
                        bgSoundPlay.Play();
                }
                break;



        }
    }
}
