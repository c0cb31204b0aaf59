/*
 * Runs a paged help panel that fades in, shows one page at a time and swaps per-page assets as the
 * player moves between pages. Show loads the shared asset set and the first page's assets, then
 * accepts input. Next and Previous unload the current page's assets, wait for the neighbouring
 * page's assets, and set the button states. Hide fades out and unloads whatever is still loaded.
 * One _isActive flag gates the buttons so each transition finishes before another starts, and
 * closing raises ScreenDismissed for the owning scene to act on.
 */
using UnityEngine;
using System.Collections;
using System;

public class HelpController : MonoBehaviour {

    // Change this if HELP_PAGE_NN are no longer contigious in the UIScreen_x enum
    const int HELPPAGE_BASE_ENUM_INDEX = (int)UIScreen.HelpPage1; 
    
    ScreenAssetManager _assetManager;
    /// <summary>
    /// Index into PageList of the visible page. It is also turned into a screen id for asset
    /// loading, so it must stay within 0 to _maxNumberOfPages - 1.
    /// </summary>
    int _currentDisplayedPageIndex;
    int _maxNumberOfPages;
    /// <summary>
    /// False while a show, page turn or close is running; the button handlers do nothing until the
    /// running coroutine sets it back to true.
    /// </summary>
    bool _isActive;
    /// <summary>
    /// Pause after a page turn before input is accepted again.
    /// </summary>
    float _kHelpPageDelay;
    TweenAlpha _tweenAlpha;
    float _animDuration = 0.2f;
    float _animDelay = 0.2f;

    public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;

    public GameObject HelpPanelGameObject;

    public UIButton PreviousButton;

    public UIButton NextButton;

    public GameObject[] PageList;

    void Start()
    {
        HelpPanelGameObject.SetActive (false);
        
        _assetManager = ScreenAssetManager.GetSharedInstance();
        
        // The page count is read once here, so pages added to PageList later are not counted.
        _maxNumberOfPages = PageList.Length;
        
        _tweenAlpha = (TweenAlpha)HelpPanelGameObject.GetComponent("TweenAlpha");
        _tweenAlpha.duration = _animDuration;
        
        // Alpha starts at 0 so the TweenAlpha played forward in _Show fades the panel in from
        // transparent.
        UIPanel panel = (UIPanel)HelpPanelGameObject.GetComponent("UIPanel");
        panel.alpha = 0;
    }

    public void NextButtonSelected()
    {
        // Clearing the flag before the coroutine starts turns a second tap during the turn into a
        // no-op.
        if (_isActive) {
            _isActive = false;
            StartCoroutine(_NextButtonSelected ());
        }
    }

    IEnumerator _NextButtonSelected()
    {
        PageList[_currentDisplayedPageIndex].SetActive(false);
        // The current page's assets are released without waiting, while the next page's load is
        // awaited before that page is shown.
        _assetManager.UnLoadAssetsForScreen (GetUIScreenEnumByHelpPageIndex(_currentDisplayedPageIndex), false);
        
        _currentDisplayedPageIndex ++;                
        yield return StartCoroutine (_assetManager.LoadAssetsForScreen (GetUIScreenEnumByHelpPageIndex (_currentDisplayedPageIndex)));
        
        PreviousButton.isEnabled = true;
        
        // Clamps at the last page and turns Next off there. With 3 pages, moving from index 1 to 2
        // gives 2 >= 2, so Next is disabled and the index stays 2.
        if (_currentDisplayedPageIndex >= _maxNumberOfPages - 1) {       
            NextButton.isEnabled = false;                                
            _currentDisplayedPageIndex = _maxNumberOfPages - 1;
        } else {
            NextButton.isEnabled = true;                                
        }
        
        PageList[_currentDisplayedPageIndex].SetActive(true);

        // Input comes back only after this delay, so rapid taps cannot stack page turns.
        yield return new WaitForSeconds (_kHelpPageDelay);
        _isActive = true;

    }

    public void PreviousButtonSelected()
    {
        if (_isActive) {
            _isActive = false;
            StartCoroutine (_PreviousButtonSelected ());
        }
    }

    IEnumerator _PreviousButtonSelected()
    {
        PageList[_currentDisplayedPageIndex].SetActive(false);
        _assetManager.UnLoadAssetsForScreen (GetUIScreenEnumByHelpPageIndex(_currentDisplayedPageIndex), false);
        
        _currentDisplayedPageIndex --;
        yield return StartCoroutine (_assetManager.LoadAssetsForScreen (GetUIScreenEnumByHelpPageIndex (_currentDisplayedPageIndex)));
        
        NextButton.isEnabled = true;
        
        // Mirror of the next-page clamp: moving from index 1 to 0 gives 0 <= 0, so Previous turns
        // off, while Next is always re-enabled.
        if (_currentDisplayedPageIndex <= 0) {
            PreviousButton.isEnabled = false;
            _currentDisplayedPageIndex = 0;
        } else {
            PreviousButton.isEnabled = true;
        }
        
        PageList[_currentDisplayedPageIndex].SetActive(true);

        yield return new WaitForSeconds (_kHelpPageDelay);
        _isActive = true;
    }

    public void CloseButtonSelected()
    {
        if (_isActive) {
            _isActive = false;
            // Hide only starts a coroutine, so the dismissal event is raised while the panel is
            // still fading out.
            Hide ();
            OnScreenDismissed ();
        }
    }

    protected void OnScreenDismissed()
    {
        // Context is left null, and no args are built when nothing is subscribed.
        if (ScreenDismissed != null) {
            ScreenDismissedEventArgs eventArgs = new ScreenDismissedEventArgs ();
            eventArgs.Context = null;                   
            ScreenDismissed (this, eventArgs);
        }
    }

    UIScreen GetUIScreenEnumByHelpPageIndex (int index)
    {
        // Maps a zero-based page index onto UIScreen by offset; for example, index 2 gives the
        // value two past HelpPage1.
        return (UIScreen)(HELPPAGE_BASE_ENUM_INDEX + index);
    }



    public void Show()
    {
        StartCoroutine (_Show());
    }
    
    IEnumerator _Show()
    {
        // Every Show restarts at page 0, and all pages are deactivated below before the first is
        // shown, so the last session's page does not linger.
        _currentDisplayedPageIndex = 0;
        yield return StartCoroutine (_assetManager.LoadAssetsForScreen (UIScreen.CommonAssetSet1));       

        yield return new WaitForSeconds (_animDelay);
        _tweenAlpha.PlayForward ();
        HelpPanelGameObject.SetActive (true);

        for (int i=0; i<_maxNumberOfPages; i ++) {
            PageList[i].SetActive(false);
        }

        // Page 1 assets are loaded by its enum directly.
        yield return StartCoroutine(_assetManager.LoadAssetsForScreen (UIScreen.HelpPage1));
                
        // The index was reset to 0 above, so this is the first page, whose assets were just loaded
        // as HelpPage1.
        PageList[_currentDisplayedPageIndex].SetActive (true);

        PreviousButton.isEnabled = false;
        NextButton.isEnabled = true;
        AnalyticsController.instance.LogScreen("help_page"); 
        // Input is accepted only now, after all loading has finished.
        _isActive = true;
    }
    
    public void Hide()
    {
        StartCoroutine (_Hide ());        
    }

    /// <summary>
    /// Each of the three link handlers opens a fixed external article in the browser through
    /// Application.OpenURL.
    /// </summary>
    public void SkillsLinkselected()
    {
        Application.OpenURL ("http://www.teamusa.org/~/media/usa_volleyball/documents/resources/themostimportantskillinvolleyball6108.pdf"); 
    }

    public void TrainingLinkselected()
    {
        Application.OpenURL ("http://www.teamusa.org/USA-Volleyball/Features/2009/December/18/No-More-Drills-Feedback-or-Technical-Training.aspx"); 
    }

    public void GreatDefenderLinkselected()
    {
        Application.OpenURL ("http://www.teamusa.org/USA-Volleyball/Education/Coaching-Education-Programs/Resources/CAP-II-Articles/Great-Defender"); 
    }

    IEnumerator _Hide()
    {  
        _isActive = false;
        _tweenAlpha.PlayReverse ();     
        // Waits out the reverse fade, which lasts _animDuration because Start set that as the
        // tween's duration. It then deactivates the panel and releases the current page's assets
        // and the shared set loaded in _Show.
        yield return new WaitForSeconds (_animDuration);
        HelpPanelGameObject.SetActive (false);
        _assetManager.UnLoadAssetsForScreen (GetUIScreenEnumByHelpPageIndex(_currentDisplayedPageIndex), false);
        _assetManager.UnLoadAssetsForScreen (UIScreen.CommonAssetSet1, false);
        
    }

    void OnDestroy()
    {   
        // Releases the shared set on destruction, which also covers the case where Hide never ran.
        _assetManager.UnLoadAssetsForScreen (UIScreen.CommonAssetSet1, false);        
    }
}
