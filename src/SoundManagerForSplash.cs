/*
 * Plays the tap effect and background music only while the matching Global flag is on; stopping
 * the music ignores the flag.
 */
using UnityEngine;

public class SoundManagerForSplash : MonoBehaviour
{

    public AudioSource bgMusicSource;
    public AudioSource sfxSource;
    public AudioClip tapSound;

    #region play/stop sound
    public void PlayTapSound()
    {
        if (Global.isSfxOn)
        {
            sfxSource.PlayOneShot(tapSound);
        }
    }

    public void PlayBGSound()
    {
        if (Global.isBGMusicOn)
        {
            bgMusicSource.Play();
        }
    }

    public void StopBGSound()
    {
        // Stops regardless of Global.isBGMusicOn.
        bgMusicSource.Stop();
    }
    #endregion

}
