/*
 * Keeps one persistent audio controller across scene loads and plays named clips from two
 * inspector-filled lists. Every music entry gets its own AudioSource, while sound entries share
 * backgroundSound, so playing one sound replaces the previous clip. The mute methods take no
 * arguments: callers set isSoundMuted or isMusicMuted first, then call the matching method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public SoundDatabase[] sound;

    public SoundDatabase[] music;

    public bool isSoundMuted;

    public bool isMusicMuted;

    public AudioSource backgroundSound;
    
    private const string SOUND_PREF_KEY = "Sound";

    private const int MUTED = 1;

    private const int UN_MUTED = 0;

    private const string MUSIC_PREF_KEY = "Music";

    private PlayingState musicState = PlayingState.Stopped;

    public static AudioManager Instance
    {
        get;
        private set;
    }

    void Awake()
    {
        // The first instance to wake becomes the shared Instance and survives scene loads. A later
        // one removes only this component, not its GameObject.
        if(Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(this);
        }
        foreach (SoundDatabase m in music)
        {
            // Each music entry gets a separate source on this GameObject, so tracks can be played
            // or muted independently.
            m.source = gameObject.AddComponent<AudioSource>();
            m.source.clip = m.clip;
            m.source.volume = m.Volume;
            m.source.loop = m.Loop;
        }
    }

    // Use this for initialization
    void Start ()
    {
    }

    private enum PlayingState
    {
        Playing,
        Paused,
        Stopped
    }

    public void PlayBackgroundSound(string name)
    {
        SoundDatabase s = System.Array.Find(sound, sound => sound.Name == name);

        backgroundSound.clip = s.clip;
        backgroundSound.volume = s.Volume;
       
            backgroundSound.Play();
        
    }

    public void StopBackgroundSound(string name)
    {
        SoundDatabase s = System.Array.Find(sound, sound => sound.Name == name);

        if (backgroundSound.clip == s.clip)
            backgroundSound.Stop();
    }

    public void MuteSound()
    {
        if(isSoundMuted == true)
        {
            backgroundSound.mute = true;
        }
        else
        {
            backgroundSound.mute = false;
        }
    }

    public void PlayMusicSound(string name)
    {
        int audioSetting = PlayerPrefs.GetInt("Audio");
        // Music plays only when the stored "Audio" value equals UN_MUTED (0), as written by
        // SoundPreferance; any other value, such as MUTED (1), skips playback.
        if (audioSetting == UN_MUTED)
        {
            SoundDatabase m = System.Array.Find(music, music => music.Name == name);

            m.source.Play();
        }
    }

    public void MuteMusic()
    {
        if (isMusicMuted == true)
        {
            foreach (SoundDatabase m in music)
            {
                m.source.mute = true;
            }
        }
        else
        {
            foreach (SoundDatabase m in music)
            {
                m.source.mute = false;
            }
        }
    }

    public void SoundPreferance(int choice)
    {
        PlayerPreferenceScript.SaveAudioPref("Audio", choice);
    }
    
}
