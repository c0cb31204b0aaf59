/*
 * Drives the general settings tab. Show copies the stored music and sfx volumes and the hint mode
 * into its controls, decides whether the prompts group is visible, and shows a version string from
 * PlayerPrefs. The change handlers write each control back into GeneralSettings, and volume
 * changes are also passed to the audio notification manager fetched in Start.
 */
using System;
using UnityEngine;

public class GeneralSettingsController : MonoBehaviour 
{
	#region PUBLIC_FIELDS
	public GameObject GeneralSettingsTabGameObject;
	
	public SelectorController HintModeSelectorController;
	
	public SelectorController PromptsSwitch;
	
	public UISlider MusicVolumeSlider;
	public UISlider SfxVolumeSlider;
	
	public GameObject PromptsGroup;
	
	public UILabel VersionString;
	#endregion

	#region PRIVATE_MEMBERS
	private AudioController _audioController;
	private AudioSettingsNotificationManager _audioSettingsNotificationManager;
	#endregion

	#region EVENTS
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	#endregion
	
	#region EVENT_UTILITIES
	protected void OnScreenDismissed(ScreenDismissedEventArgs args)  
	{
		if (ScreenDismissed != null)
			ScreenDismissed (this, args);
	}
	#endregion
	
	#region PUBLIC_UTILITIES
	public void Show()
	{
		GeneralSettingsTabGameObject.SetActive(true);
		
		// if off by default hide..
		if(PlayerPrefs.HasKey("PromptsEnabledInSettings")){
			if(PlayerPrefs.GetString("PromptsEnabledInSettings").ToLower() == "off"){
				PromptsGroup.SetActive(false);
			}
		}else{
			// make it visible..
			PromptsGroup.SetActive(true);
		}
		
		MusicVolumeSlider.sliderValue = AppController.GetSharedInstance().GameSettings.GeneralSettings.MusicVolume;;
		SfxVolumeSlider.sliderValue = AppController.GetSharedInstance().GameSettings.GeneralSettings.SfxVolume;
		
		int hintModeIndex = (int) AppController.GetSharedInstance().GameSettings.GeneralSettings.GameHintsShowMode;
		
		HintModeSelectorController.SelectedOptionIndex = hintModeIndex-1;
		
		HintModeSelectorController.UpdateSelection();
		
		PromptsSwitch.UpdatePromptsSelection();

		VersionString.text = PlayerPrefs.GetString ("version");
		
	}
	
	public void Hide()
	{
		GeneralSettingsTabGameObject.SetActive(false);
	}
	
	public void ChangeHintMode()
	{
		
		// Reverses the offset used in Show by adding 1 to the selector index.
		GameHintsShowMode hintMode = (GameHintsShowMode)(HintModeSelectorController.SelectedOptionIndex+1);
		AppController.GetSharedInstance().GameSettings.GeneralSettings.GameHintsShowMode = hintMode;
	}
	
	public void MusicVolumeChanged()
	{
		AppController.GetSharedInstance().GameSettings.GeneralSettings.MusicVolume = MusicVolumeSlider.sliderValue;
		
		// The notifier is obtained in Start, so a change before Start runs is stored but not
		// broadcast; each notification carries both slider values, not just the changed one.
		if (_audioSettingsNotificationManager)
		{
			_audioSettingsNotificationManager.NotifyVolumeChanged(MusicVolumeSlider.sliderValue, SfxVolumeSlider.sliderValue);
		}
	}
	
	public void SfxVolumeChanged()
	{
		AppController.GetSharedInstance().GameSettings.GeneralSettings.SfxVolume = SfxVolumeSlider.sliderValue;
		
		if (_audioSettingsNotificationManager)
		{
			_audioSettingsNotificationManager.NotifyVolumeChanged(MusicVolumeSlider.sliderValue, SfxVolumeSlider.sliderValue);
		}
	}
	#endregion
	
	#region UNITY_METHODS
	void Start () 
	{
		_audioController = AudioController.GetSharedInstance();
		_audioSettingsNotificationManager = AudioSettingsNotificationManager.GetSharedAudioSettingsNotificationManager();
	}
	
	#endregion
}
