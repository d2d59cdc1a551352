/*
 * Central sound manager. On Awake, one component instance publishes its own AudioSource as the
 * looping music channel and its mSoundSources array as a pool of one-shot effect channels, both
 * through static fields. Every static method therefore does its work only after such an object has
 * woken. Init loads all clips under Resources/Audio/Sound so they can be found by name. Switch
 * toggles AudioListener.pause for the whole game, and the play methods check that flag, so nothing
 * starts while audio is off.
 */
using System;
using UnityEngine;

public class Audio : MonoBehaviour
{
    public AudioSource[] mSoundSources;

    private static AudioSource mMusic;

    private static AudioSource[] mSounds;

    private static AudioClip[] mClips;

    public Audio()
    {
    }

    private void Awake()
    {
        // this.audio is the legacy shortcut to the AudioSource on the same GameObject, and it
        // becomes the shared music channel.
        Audio.mMusic = this.audio;
        Audio.mMusic.volume = 0.8f;
        Audio.mMusic.loop = true;
        Audio.mMusic.playOnAwake = false;
        Audio.mSounds = this.mSoundSources;
        AudioSource[] audioSourceArray = Audio.mSounds;
        for (int i = 0; i < audioSourceArray.Length; i++)
        {
            AudioSource audioSource = audioSourceArray[i];
            audioSource.volume = 1f;
            audioSource.loop = false;
            audioSource.playOnAwake = false;
        }
    }

    public static void Init()
    {
        // The order of the loaded objects sets the search order of PlaySound(string). Any object
        // that is not an AudioClip becomes null here, and the name search stops at that slot.
        UnityEngine.Object[] objArray = Resources.LoadAll("Audio/Sound");
        Audio.mClips = new AudioClip[objArray.Length];
        for (int i = 0; i < Audio.mClips.Length; i++)
        {
            Audio.mClips[i] = objArray[i] as AudioClip;
        }
    }

    public static void Switch(bool on)
    {
        // Pausing the listener silences every source at once. Turning audio back on calls Play on
        // the current music clip after it was stopped, so it starts from the beginning.
        AudioListener.pause = !on;
        if (on)
        {
            if (Audio.mMusic)
            {
                Audio.mMusic.Play();
            }
        }
        else
        {
            Audio.StopMusic();
            Audio.StopAllSound();
        }
    }

    public static void PlayMusic(string name)
    {
        if (!Audio.mMusic)
        {
            return;
        }
        // The path is Audio/Music/ plus the name, and the clip becomes null if nothing loads.
        // While audio is paused the clip is only stored, and Switch(true) plays it later.
        Audio.mMusic.clip = Resources.Load(string.Concat("Audio/Music/", name)) as AudioClip;
        if (!AudioListener.pause)
        {
            Audio.mMusic.Play();
        }
    }

    public static void StopMusic()
    {
        if (!Audio.mMusic)
        {
            return;
        }
        Audio.mMusic.Stop();
    }

    public static void PlaySound(AudioClip clip)
    {
        // Sound requests made before Awake or while paused are dropped, not queued.
        if (Audio.mSounds == null || AudioListener.pause)
        {
            return;
        }
        AudioSource[] audioSourceArray = Audio.mSounds;
        // The first idle source takes the clip. A sound is lost when every source is busy, and the
        // scan ends at the first destroyed source.
        for (int i = 0; i < audioSourceArray.Length; i++)
        {
            AudioSource audioSource = audioSourceArray[i];
            if (!audioSource)
            {
                return;
            }
            if (!audioSource.isPlaying)
            {
                audioSource.clip = clip;
                audioSource.Play();
                return;
            }
        }
    }

    public static void PlaySound(string id)
    {
        if (Audio.mClips == null || AudioListener.pause)
        {
            return;
        }
        AudioClip[] audioClipArray = Audio.mClips;
        // Linear search by clip name. The first match is handed to the source pool.
        for (int i = 0; i < audioClipArray.Length; i++)
        {
            AudioClip audioClip = audioClipArray[i];
            if (!audioClip)
            {
                return;
            }
            if (audioClip.name == id)
            {
                Audio.PlaySound(audioClip);
                return;
            }
        }
    }

    public static void StopAllSound()
    {
        if (Audio.mSounds == null)
        {
            return;
        }
        AudioSource[] audioSourceArray = Audio.mSounds;
        // Stops busy sources one by one. A destroyed entry ends the loop early, leaving later
        // sources playing.
        for (int i = 0; i < audioSourceArray.Length; i++)
        {
            AudioSource audioSource = audioSourceArray[i];
            if (!audioSource)
            {
                return;
            }
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
        }
    }
}
