/*
 * Drives the settings panel. Show loads a shared asset set, waits, fades the panel in and opens
 * the General tab. The four tab callbacks go through HandleTabSelection, which saves the game
 * settings, hides every sub-panel and shows the chosen one with its toggle highlighted. Tab
 * changes are published on SettingsTabSelected, and tab events from TeamSettingsController are
 * forwarded on the same event. Closing fades the panel out, unloads the asset set, saves the
 * settings, resets the tab to General and raises ScreenDismissed. Awake must run before Show or
 * OnDestroy, and Start must cache the tween before Show or Hide plays it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SettingsController : MonoBehaviour
{
	private ScreenAssetManager _assetManager;
	private bool _isActive;
	private UISprite _tabBGSprite;
	/// <summary>
	/// Created once in Start and reused for every ScreenDismissed raise, so handlers get the same
	/// instance each time.
	/// </summary>
	private ScreenDismissedEventArgs _screenDismissedEventArgs;
	private SettingsTabSelectedEventArgs _settingsTabSelectedEventArgs;
	/// <summary>
	/// Tab whose panel is shown now. HandleTabSelection compares against it to skip a repeat
	/// selection, and _show and CloseButtonSelected reset it to General.
	/// </summary>
	private SettingsTab _selectedSettingsTab;
	private SettingsTab _requestingSettingsTab;
	public GameObject SettingsPanelGameObject;
	public UIToggle[] ToggleTabs;
	public GeneralSettingsController GeneralSettingsController;
	public AvatarSettingsController AvatarSettingsController;
	public TeamSettingsController TeamSettingsController;
	public CourtSettingsController CourtSettingsController;
	/// <summary>
	/// Each of these materials gets its _LightingIntensity float set in Start, according to the
	/// current scene.
	/// </summary>
	public Material[] ColorPickerMaterials;

	private TweenAlpha _tweenAlpha;
	private float _lightIntensity;
	/// <summary>
	/// Fade length in seconds. Start assigns it to the tween, and _hide waits this long before
	/// deactivating the panel.
	/// </summary>
	private float _animDuration = 0.2f;
	/// <summary>
	/// Seconds that _show waits after the assets have loaded and before it activates the panel.
	/// </summary>
	private float _animDelay = 0.2f;

	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	public event EventHandler<SettingsTabSelectedEventArgs> SettingsTabSelected;

	private void Start()
	{
		this._screenDismissedEventArgs = new ScreenDismissedEventArgs();
		this._settingsTabSelectedEventArgs = new SettingsTabSelectedEventArgs();

		this.TeamSettingsController.SettingsTabSelected += TeamSettingsController_SettingsTabSelected;

		// The tween is looked up by component name, so SettingsPanelGameObject must carry a
		// TweenAlpha component.
		_tweenAlpha = (TweenAlpha)SettingsPanelGameObject.GetComponent("TweenAlpha");
		_tweenAlpha.duration = _animDuration;

		UIPanel uiPanel = (UIPanel)SettingsPanelGameObject.GetComponent("UIPanel");
		// Starts the panel fully transparent, so the first PlayForward fades it in from 0.
		uiPanel.alpha = 0;

		// Intensity is 1 in the menu scene and 0 in any other scene. The value is then written to
		// every color picker material.
		if (AppController.GetSharedInstance().CurrentScene == Scene.MenuScene)
		{
			_lightIntensity = 1.0f;
		}
		else
		{
			_lightIntensity = 0.0f;
		}
		for (int i = 0; i < this.ColorPickerMaterials.Length; ++i)
		{
			this.ColorPickerMaterials[i].SetFloat("_LightingIntensity", _lightIntensity);
		}
	}

	private void OnDestroy()
	{
		// Unloads CommonAssetSet1 when the controller is destroyed, the same unload _hide does
		// after a fade-out.
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
	}

	private void Awake()
	{
		_assetManager = ScreenAssetManager.GetSharedInstance();
	}

	void HideAllTabs()
	{
		this.GeneralSettingsController.Hide();
		this.AvatarSettingsController.Hide();
		this.TeamSettingsController.Hide();
		this.CourtSettingsController.Hide();

		// Clears the highlight sprite on every toggle. The caller then sets alpha 1 on the toggle
		// that matches the tab being shown.
		for (int i = 0; i < ToggleTabs.Length; ++i)
		{
			this.ToggleTabs[i].activeSprite.alpha = 0.0f;
		}
	}
	private void HandleTabSelection(SettingsTab selectedTab)
	{
		_requestingSettingsTab = selectedTab;
		// Selecting the tab that is already shown does nothing: nothing is saved and no event is
		// raised.
		if (_selectedSettingsTab != _requestingSettingsTab)
		{
			// Settings edited on the outgoing tab are persisted before its panel is hidden.
			PersistenceManager.SaveGameSettings(AppController.GetSharedInstance().GameSettings);
			this.HideAllTabs();
			switch (_requestingSettingsTab)
			{
				case SettingsTab.General:
					// ToggleTabs is indexed by tab: 0 General, 1 Avatar, 2 Team, 3 CourtSetting.
					// Selecting CourtSetting needs at least four entries.
					ToggleTabs[0].activeSprite.alpha = 1.0f;
					this.GeneralSettingsController.Show();
					break;
				case SettingsTab.Avatar:
					ToggleTabs[1].activeSprite.alpha = 1.0f;
					this.AvatarSettingsController.Show();
					break;
				case SettingsTab.Team:
					ToggleTabs[2].activeSprite.alpha = 1.0f;
					this.TeamSettingsController.Show();
					break;
				case SettingsTab.CourtSetting:
					ToggleTabs[3].activeSprite.alpha = 1.0f;
					this.CourtSettingsController.Show();
					break;
			}
			// The shared args object is updated in place. _selectedSettingsTab is recorded only
			// after handlers have run.
			this._settingsTabSelectedEventArgs.SelectedSettingsTab = _requestingSettingsTab;
			OnSettingsTabSelected(this._settingsTabSelectedEventArgs);
			_selectedSettingsTab = _requestingSettingsTab;
		}
	}
	#region Public Methods
	public void Show()
	{
		StartCoroutine(_show());
	}
	/// <summary>
	/// Waits for the asset-load coroutine to finish, then waits _animDelay (0.2 s by default). It
	/// then activates the panel, starts the fade-in and resets to the General tab, whichever tab
	/// was shown last.
	/// </summary>
	System.Collections.IEnumerator _show()
	{
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet1));
		yield return new WaitForSeconds(_animDelay);
		this.SettingsPanelGameObject.SetActive(true);
		_tweenAlpha.PlayForward();
		this.HideAllTabs();
		this.ToggleTabs[0].activeSprite.alpha = 1.0f;
		this.GeneralSettingsController.Show();
		_isActive = true;
		_selectedSettingsTab = SettingsTab.General;
		_requestingSettingsTab = SettingsTab.General;

		AnalyticsController.instance.LogScreen("settings_general_page");
	}

	public void GeneralSettingsTabSelected()
	{
		this.HandleTabSelection(SettingsTab.General);
		AnalyticsController.instance.LogScreen("settings_general_page");
	}
	public void AvatarSettingsTabSelected()
	{
		this.HandleTabSelection(SettingsTab.Avatar);
		AnalyticsController.instance.LogScreen("settings_avatar_page");
	}
	public void TeamSettingsTabSelected()
	{
		this.HandleTabSelection(SettingsTab.Team);
		AnalyticsController.instance.LogScreen("settings_team_page");
	}
	public void CourtSettingsTabSelected()
	{
		this.HandleTabSelection(SettingsTab.CourtSetting);
		AnalyticsController.instance.LogScreen("settings_court_page");
	}
	/// <summary>
	/// Starts the fade-out, saves the settings and hides the tab panels. Listeners get
	/// SettingsTabSelected with General before ScreenDismissed with ScreenItem.Settings.
	/// </summary>
	public void CloseButtonSelected()
	{
		this.Hide();
		PersistenceManager.SaveGameSettings(AppController.GetSharedInstance().GameSettings);
		this.HideAllTabs();
		this._selectedSettingsTab = SettingsTab.General;
		this._settingsTabSelectedEventArgs.SelectedSettingsTab = SettingsTab.General;
		OnSettingsTabSelected(this._settingsTabSelectedEventArgs);

		this._screenDismissedEventArgs.ScreenItem = ScreenItem.Settings;
		OnScreenDismissed(this._screenDismissedEventArgs);
	}
	public void Hide()
	{
		StartCoroutine(_hide());
	}
	#endregion
	#region Private Methods
	/// <summary>
	/// _isActive is cleared at once, but the panel stays active for _animDuration (0.2 s by
	/// default) so the reverse fade can be seen. The panel is then deactivated and the asset set
	/// unloaded.
	/// </summary>
	System.Collections.IEnumerator _hide()
	{
		_isActive = false;
		_tweenAlpha.PlayReverse();
		yield return new WaitForSeconds(_animDuration);
		this.SettingsPanelGameObject.SetActive(false);
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
	}

	protected void OnScreenDismissed(ScreenDismissedEventArgs args)
	{
		if (ScreenDismissed != null)
		{
			ScreenDismissed(this, args);
		}
	}

	protected void OnSettingsTabSelected(SettingsTabSelectedEventArgs args)
	{
		if (this.SettingsTabSelected != null)
		{
			this.SettingsTabSelected(this, args);
		}
	}
	/// <summary>
	/// Re-raises the team controller's tab event with its args unchanged, so listeners of this
	/// controller also see tab changes that the team panel reports.
	/// </summary>
	private void TeamSettingsController_SettingsTabSelected(object sender, SettingsTabSelectedEventArgs args)
	{
		this.OnSettingsTabSelected(args);
	}
	#endregion
}
