/*
 * Shows and hides the main menu panel with an alpha fade, and turns button taps into
 * MenuItemSelected events for the scene controller to act on. Show waits for the shared asset set
 * to load before the panel appears and input is accepted. Play, Help and Settings each raise their
 * event once and then lock the menu until it is shown again. Achievements and Leaderboards open
 * the platform's social UI directly, with no lock.
 */
using System;
using UnityEngine;
using System.Collections;
using I2.Loc;

public class MainMenuController : MonoBehaviour {

    ScreenAssetManager _assetManager;
    /// <summary>
    /// Set true at the end of _Show; cleared by a navigation tap or by Hide.
    /// </summary>
    bool _isActive;
    TweenAlpha _tweenAlpha;
    float _animDuration = 0.2f;
    float _animDelay = 0.2f;

    public GameObject MainMenuPanelGameObject;

    public event EventHandler<MenuItemSelectedEventArgs> MenuItemSelected;
        
    protected void OnMenuItemSelected(MainMenuItem selectedMenuItem)
    {
        if (MenuItemSelected != null) {
            MenuItemSelectedEventArgs eventArgs = new MenuItemSelectedEventArgs();
            eventArgs.SelectedMenuItem = selectedMenuItem;
            MenuItemSelected (this, eventArgs);
        }
    }

    public void Show()
    {       
        StartCoroutine (_Show());
    }

    IEnumerator _Show()
    {
        yield return StartCoroutine (_assetManager.LoadAssetsForScreen (UIScreen.CommonAssetSet1, 2));
        yield return new WaitForSeconds (_animDelay);
        MainMenuPanelGameObject.SetActive (true);
        _tweenAlpha.PlayForward ();  
        AnalyticsController.instance.LogScreen("main_menu_page");
        _isActive = true;
    }

    public void Hide()
    {
        StartCoroutine (_hide ());        
    }

    IEnumerator _hide()
    {
        // Input is cut first, then the panel is deactivated and the shared assets are released
        // only after the fade time has passed.
        _isActive = false;
        _tweenAlpha.PlayForward ();
        _tweenAlpha.PlayReverse ();
        yield return new WaitForSeconds (_animDuration);
        MainMenuPanelGameObject.SetActive (false);
        _assetManager.UnLoadAssetsForScreen (UIScreen.CommonAssetSet1, false);
    }
        
    public void PlayButtonSelected()
    {
        if (_isActive) {
            OnMenuItemSelected (MainMenuItem.Play);
            _isActive = false;
        }
    }

    public void HelpButtonSelected()
    {
        if (_isActive) {
            OnMenuItemSelected (MainMenuItem.Help);
            _isActive = false;
        }
    }

    public void SettingsButtonSelected()
    {
        if (_isActive) {
            OnMenuItemSelected (MainMenuItem.Settings);
            _isActive = false;
		}
	}
    
    public void AchivementsButtonSelected()
    {   
        LogAgregator.Log ("AchivementsButtonSelected");
        Social.ShowAchievementsUI ();        
    }

    public void LeaderboardsButtonSelected()
    {
        LogAgregator.Log ("LeaderboardsButtonSelected");
        Social.ShowLeaderboardUI ();        
    }

    public void FeedBackButtonSelected()
    {
        // Does not clear _isActive, so the menu stays usable after the feedback page opens.
        if (_isActive) {
            OnMenuItemSelected (MainMenuItem.FeedBack);
        }
    }

    // Use this for initialization
	void Awake () {
        // Taken in Awake so it is set before any Start that could call Show.
        _assetManager = ScreenAssetManager.GetSharedInstance();
	}

    // Use this for initialization
    void Start () {
        _tweenAlpha = (TweenAlpha)MainMenuPanelGameObject.GetComponent("TweenAlpha");
        _tweenAlpha.duration = _animDuration;
        UIPanel panel = (UIPanel)MainMenuPanelGameObject.GetComponent("UIPanel");
        // Alpha 0 lets the first PlayForward fade the panel in from transparent.
        panel.alpha = 0;
    }

    void OnDestroy()
    {   
        // Releases the shared set in case the menu is destroyed while it is shown.
        _assetManager.UnLoadAssetsForScreen (UIScreen.CommonAssetSet1, false);        
    }
}
