/*
 * Plays background music and sound effects through a music source, a rotating pool of effect
 * sources and an optional UI source. It keeps their volumes in line with saved and changed
 * settings. Every play request first goes through GetAudioClipToPlay, which maps the enum to an
 * inspector-assigned clip and advances the pool so overlapping effects land on different sources.
 * Awake registers for volume change notifications and OnDestroy unregisters, while Start applies
 * the saved volumes from AppController's GameSettings. Delayed playback runs in coroutines started
 * by name.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

public class AudioController : MonoBehaviour 
{
    static AudioController _sharedInstance = null;
    AudioSettingsNotificationManager _audioSettingsNotificationManager = null;

    #region Public Declaration
    public AudioClip MenuBackgroundMusic;
    public AudioClip ButtonSelection;
    public AudioClip ScreenTransition;
    public AudioClip ChoosePosition;
    public AudioClip GameMusic;

    public AudioClip CountDownShort;
    public AudioClip CountDownLong;
    public AudioClip TimerTikNormal;
    public AudioClip TimerTikCritical;
    public AudioClip TimerEnd;
	public AudioClip VolleyBallHit;
	public AudioClip VolleyBallPass;

    public AudioSource MusicAudio;
    public AudioSource[] SFXAudioSources;
    public AudioSource UIAudio; 
    #endregion

    AudioSource _referenceAudioSource;
    int _sfxAudioSourceIndex;
    /// <summary>
    /// Holds the length of SFXAudioSources, captured in Awake. The pool must hold at least one
    /// source, since the rotation takes a remainder by this count.
    /// </summary>
    int _noOfAudioSources;

    public static AudioController GetSharedInstance() { return _sharedInstance; }
    
    // Extension methods to set audio volumes.
    #region Extension Methods to Set Audio Volumes
    public void SetSFXVolume(float audioVolume)
    {
        // Updates every pool source, not only the current one, so sources picked later by the
        // rotation already carry the new volume.
        foreach (AudioSource audioSource in SFXAudioSources)
        {
            audioSource.volume = audioVolume;
        }

        if (UIAudio != null)
        {
            UIAudio.volume = audioVolume;
        }

    }
    public void SetMusicVolume(float audioVolume)
    {
        MusicAudio.volume = audioVolume;
    }
    #endregion

    // Extension Methods to play Audio. 
    #region Extension Methods to Play Music and Sound Effects

    public void PlayMusicAudioClip(AudioClipItem audioClipItem, bool isLoop)
    {
        AudioClip audioClip = GetAudioClipToPlay(audioClipItem);

        if (audioClip != null)
        {
            MusicAudio.loop = isLoop;
            MusicAudio.clip = audioClip;
            MusicAudio.Play();
        }
    }

    public void PlaySFXAudioClip(AudioClipItem audioClipItem, bool isLoop, float volume = 1.0f)
    {
        AudioClip audioClip = GetAudioClipToPlay(audioClipItem);
        // The requested volume multiplies the saved effect volume: 0.5 with an SFX setting of 0.8
        // gives 0.4. Because it reads GameSettings, it overrides whatever volume SetSFXVolume last
        // put on this source.
        _referenceAudioSource.volume = volume * AppController.GetSharedInstance().GameSettings.GeneralSettings.SfxVolume;
        if (isLoop)
        {
            // A looping effect becomes the source's clip; a one-shot plays over whatever the
            // source is doing without replacing its clip.
            _referenceAudioSource.loop = isLoop;
            _referenceAudioSource.clip = audioClip;
            _referenceAudioSource.Play();
        }
        else
        {
            _referenceAudioSource.PlayOneShot(audioClip);
        }
    }

    #endregion

    // Extension Methods to play Audio after a Delay. 
    #region Extension Methods to Play Music and Sound Effects after a Delay
    public void PlayMusicAudioClipWithDelay(AudioClipItem audioClipItem, bool isLoop, float timeDelay)
    {
        AudioClip audioClip = GetAudioClipToPlay(audioClipItem);

        MusicAudio.loop = isLoop;
        MusicAudio.clip = audioClip;
        // The coroutine is started by its method name as a string, so renaming
        // PlayMusicAudioAfterSeconds breaks this call at run time rather than at compile time.
        StartCoroutine("PlayMusicAudioAfterSeconds", timeDelay);
    }

    public void PlaySFXAudioClipWithDelay(AudioClipItem audioClipItem, bool isLoop, float timeDelay)
    {
        AudioClip audioClip = GetAudioClipToPlay(audioClipItem);

        // The clip is set now on the source chosen by the lookup, and the coroutine plays that
        // source after the delay.
        _referenceAudioSource.loop = isLoop;
        _referenceAudioSource.clip = audioClip;
        StartCoroutine("PlaySFXAudioAfterSeconds", timeDelay);
    }
    #endregion

    // Extension Methods to stop Audio. 
    #region Extension Methods to Stop Music and Sound Effect
    public void StopMusicAudio()
    {
        MusicAudio.Stop();
    }

    public void StopSFXAudio()
    {
        // Only the most recently chosen pool source is stopped; other pool sources and the music
        // keep playing.
        _referenceAudioSource.Stop();

		if (UIAudio != null)
		{
			UIAudio.Stop();
		}
    }
    #endregion

    void Awake()
    {
        Object.DontDestroyOnLoad(this);

        _sharedInstance = this;

        _noOfAudioSources = SFXAudioSources.Length;

        _audioSettingsNotificationManager = AudioSettingsNotificationManager.GetSharedAudioSettingsNotificationManager();
        // The notification manager's shared instance must already exist, which depends on its
        // Awake having run before this one.
        _audioSettingsNotificationManager.RegisterAudioSettingsChanged(this.Handle_AudioChange);
    }

    // Use this for initialization
    void Start()
    {
        GameSettings gameSettings = AppController.GetSharedInstance().GameSettings;

        _sfxAudioSourceIndex = 0;

        MusicAudio.volume = gameSettings.GeneralSettings.MusicVolume;
        // Start resets the rotation to the first source, and its volume here is the plain saved
        // setting with no per-call multiplier.
        _referenceAudioSource = SFXAudioSources[_sfxAudioSourceIndex];
        _referenceAudioSource.volume = gameSettings.GeneralSettings.SfxVolume;

        if (UIAudio != null)
        {
            UIAudio.volume = gameSettings.GeneralSettings.SfxVolume;
        }
    }

    void OnDestroy()
    {
        _audioSettingsNotificationManager.UnRegisterAudioSettingsChanged(this.Handle_AudioChange);
    }

    // Event Handlers

    void Handle_AudioChange(object sender, AudioSettingsChangedEventArgs args)
    {
        this.SetSFXVolume(args.SFXVolume);
        this.SetMusicVolume(args.MusicVolume);
    }

    // Private members

    private AudioClip GetAudioClipToPlay(AudioClipItem audioClipItem)
    {
        // Round-robin step: with three sources and index 2, (2 + 1) % 3 gives 0, wrapping back to
        // the first source.
        _sfxAudioSourceIndex = (_sfxAudioSourceIndex + 1) % _noOfAudioSources;
        _referenceAudioSource = SFXAudioSources[_sfxAudioSourceIndex];

        AudioClip audioClip = null;

        switch (audioClipItem)
        {
            case AudioClipItem.MenuBackgroundMusic:
                audioClip = MenuBackgroundMusic;
                break;

            case AudioClipItem.ButtonSelection:
                audioClip = ButtonSelection;
                break;

            case AudioClipItem.ScreenTransition:
                audioClip = ScreenTransition;
                break;

            case AudioClipItem.ChoosePosition:
                audioClip = ChoosePosition;
                break;

            case AudioClipItem.GameMusic:
                audioClip = GameMusic;
                break;
            
            case AudioClipItem.CountDownShort:
                audioClip = CountDownShort;
                break;

            case AudioClipItem.CountDownLong:
                audioClip = CountDownLong;
                break;

            case AudioClipItem.TimerTikNormal:
				audioClip = TimerTikNormal;
                break;

            case AudioClipItem.TimerTikCritical:
                audioClip = TimerTikCritical;
                break;

            case AudioClipItem.TimerEnd:
                audioClip = TimerEnd;
                break;
			case AudioClipItem.VolleyBalllHit:
				audioClip = VolleyBallHit;
				break;
			case AudioClipItem.VolleyBallPass:
				audioClip = VolleyBallPass;
				break;
        }

        // An enum value with no matching case returns null. The music path then skips playback,
        // while the effect paths still pass the null on.
        return audioClip;
    }
   
    // Coroutine
    private System.Collections.IEnumerator PlayMusicAudioAfterSeconds(float timeDuration)
    {
        yield return new WaitForSeconds(timeDuration);

        // A null clip, set when the lookup found no match, makes the delayed play do nothing.
        if (MusicAudio.clip != null)
        {
            MusicAudio.Play();
        }
    }

    private System.Collections.IEnumerator PlaySFXAudioAfterSeconds(float timeDuration)
    {
        // The source given the clip; later sounds move _referenceAudioSource on to another.
        AudioSource audioSource = _referenceAudioSource;
        yield return new WaitForSeconds(timeDuration);

        if (audioSource.clip != null)
        {
            audioSource.Play();
        }
    }
}
