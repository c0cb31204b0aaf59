/*
 * Broadcasts volume changes to subscribers. NotifyVolumeChanged records the new music and effect
 * volumes and raises AudioSettingsChanged with them. Listeners such as AudioController find the
 * single instance through the static accessor and subscribe.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

public class AudioSettingsChangedEventArgs : EventArgs
{
    float _sfxVolume;
    float _musicVolume;

    /// <summary>
    /// The constructor takes music first, then effects.
    /// </summary>
    public AudioSettingsChangedEventArgs(float musicVolume, float sfxVolume)
    {
        _musicVolume = musicVolume;
        _sfxVolume = sfxVolume;
    }

    public float MusicVolume { get { return _musicVolume; } set { _musicVolume = value; } }
    public float SFXVolume { get { return _sfxVolume; } set { _sfxVolume = value; } }
}


public class AudioSettingsNotificationManager : MonoBehaviour
{
    private static AudioSettingsNotificationManager _sharedInstance = null;

    /// <summary>
    /// One arguments object is reused for every notification, so handlers must copy the volumes
    /// rather than keep the object; its fields are overwritten on the next change.
    /// </summary>
    private AudioSettingsChangedEventArgs _cachedEventArgs = null;

    private event EventHandler<AudioSettingsChangedEventArgs> AudioSettingsChanged = null;

    float _sfxVolume;
    float _musicVolume;

    public float SfxVolume
    {
        get { return _sfxVolume; }
        set { _sfxVolume = value; }
    }

    public float MusicVolume
    {
        get { return _musicVolume; }
        set { _musicVolume = value; }
    }


    // Use this for initialization
    void Start()
    {
        // Created in Start, so a notification sent before Start with any handler registered would
        // dereference null.
        _cachedEventArgs = new AudioSettingsChangedEventArgs(0.0f, 0.0f);
    }

    void Update()
    {

    }

    void Awake()
    {
        Object.DontDestroyOnLoad(this);
        AudioSettingsNotificationManager._sharedInstance = this;
    }

    public static AudioSettingsNotificationManager GetSharedAudioSettingsNotificationManager()
    {
        return AudioSettingsNotificationManager._sharedInstance;
    }

    public void RegisterAudioSettingsChanged(EventHandler<AudioSettingsChangedEventArgs> handler)
    {
        this.AudioSettingsChanged += handler;
    }

    public void UnRegisterAudioSettingsChanged(EventHandler<AudioSettingsChangedEventArgs> handler)
    {
        this.AudioSettingsChanged -= handler;
    }

    public void NotifyVolumeChanged(float musicVolume, float sfxVolume)
    {
        _musicVolume = musicVolume;
        _sfxVolume = sfxVolume;

        // With no subscribers the volumes are still stored in the properties, but no event is
        // raised.
        if (this.AudioSettingsChanged != null)
        {
            this._cachedEventArgs.MusicVolume = musicVolume;
            this._cachedEventArgs.SFXVolume = sfxVolume;

            this.AudioSettingsChanged(this, this._cachedEventArgs);
        }
    }
}
