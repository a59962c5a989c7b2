using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sound Database class
/// </summary>
[System.Serializable]
public class SoundDatabase
{

    /// <summary>
    /// Public name
    /// </summary>
    public string Name;

    /// <summary>
    /// Audio Clip
    /// </summary>
    public AudioClip clip;

    /// <summary>
    /// Volume Setting
    /// </summary>
    [Range(0.1f, 1f)]
    public float Volume;

    /// <summary>
    /// Audio source
    /// </summary>
    [HideInInspector]
    public AudioSource source;
    
    /// <summary>
    /// Copied onto the AudioSource of music entries in AudioManager.Awake.
    /// </summary>
    public bool Loop;
}
