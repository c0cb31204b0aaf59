/*
 * Presents the difficulty picker. Show loads a shared asset set, waits briefly, then fades the
 * panel in. Hide fades it out, deactivates it and unloads the assets. Each button handler checks
 * _isActive, hides the screen, then raises ScreenDismissed or DifficultyLevelSelected with the
 * chosen level. Because _isActive is set only after the fade-in starts and is cleared as soon as
 * hiding begins, presses during loading or fade-out are ignored.
 */
using UnityEngine;
using System;
using System.Collections;

public class DifficultyLevelController : MonoBehaviour 
{
	#region PUBLIC FIELDS
	public GameObject DifficultyLevelGameObject;
	#endregion
	
	#region EVENTS
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	public event EventHandler<DifficultyLevelSelectedEventAgrs> DifficultyLevelSelected;
	#endregion
	
	#region EVENT_UTILITIES
	protected void OnScreenDismissed(ScreenDismissedEventArgs args)  
	{
		if (ScreenDismissed != null)
			ScreenDismissed (this, args);
	}
	
	protected void OnDifficultyLevelSelected(DifficultyLevelSelectedEventAgrs args)  
	{
		if (DifficultyLevelSelected != null)
		{	
			DifficultyLevelSelected (this, args);

			// The analytics call sits inside the subscriber check, so a selection is logged only
			// when some handler is attached.
			AnalyticsController.instance.OnDifficultyLevelSelected(args.SelectedDifficultyLevel);
		}
	}
	#endregion
	
	#region PUBLIC_UTILITIES
	public void Show()
	{
		LogAgregator.Log("DifficultyLevelController Show()");
		StartCoroutine (_Show ());
	}
	
	IEnumerator _Show()
	{
		// Loads the CommonAssetSet1 assets, then waits _animDelay (0.2 s) before the panel is
		// activated and fades in.
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet1, 2, false));
		yield return new WaitForSeconds(_animDelay);
		DifficultyLevelGameObject.SetActive(true);
		_tweenAlpha.PlayForward();

		AnalyticsController.instance.LogScreen ("difficulty_level_page");

		_isActive = true;
	}
	
	public void Hide()
	{
		StartCoroutine (_hide ());
	}
	
	IEnumerator _hide()
	{
		// Cleared first so button presses during the 0.2 s fade-out do nothing; the wait below
		// matches the tween duration set in Start.
		_isActive = false;
		_tweenAlpha.PlayForward();
		_tweenAlpha.PlayReverse();
		yield return new WaitForSeconds(_animDuration);
		DifficultyLevelGameObject.SetActive(false);
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
	}
	#endregion
	
	#region PRIVATE_MEMBERS
	private ScreenAssetManager _assetManager;
	private bool _isActive;
	private TweenAlpha _tweenAlpha;
	private float _animDuration = 0.2f;
	private float _animDelay = 0.2f;
	#endregion
	
	#region UNITY_METHODS
	void Awake()
	{
		_assetManager = ScreenAssetManager.GetSharedInstance();
	}
	
	void Start()
	{
		// The tween length is set to _animDuration so the fade-out ends as _hide deactivates the
		// object, and the panel starts at alpha 0 so the first fade-in begins invisible.
		_tweenAlpha = (TweenAlpha)DifficultyLevelGameObject.GetComponent("TweenAlpha");
		_tweenAlpha.duration = _animDuration;
		UIPanel panel = (UIPanel)DifficultyLevelGameObject.GetComponent("UIPanel");
		panel.alpha = 0;
		
	}
		
	void OnDestroy()
	{
		// The asset set is also released here, so destroying the controller while the screen is
		// shown still unloads it.
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
	}
		
	#endregion
		
	#region EVENT_HANDLERS
	public void CloseButtonSelected()
	{
		if(_isActive)
		{
			// SendEvent to Close this screen
			Hide();
			ScreenDismissedEventArgs args = new ScreenDismissedEventArgs();
			args.ScreenItem = ScreenItem.DifficultyLevel;
			OnScreenDismissed(args);
		}
	}
	
	public void EasyButtonSelected()
	{
		if(_isActive)
		{
			// Hide starts a coroutine and returns at once, so the event below is raised while the
			// panel is still fading out.
			Hide();
			// SendEvent to Close this screen and end rally
			DifficultyLevelSelectedEventAgrs difficultyLevelSelectedEventArgs = new DifficultyLevelSelectedEventAgrs();
			difficultyLevelSelectedEventArgs.SelectedDifficultyLevel = DifficultyLevel.Easy;
			OnDifficultyLevelSelected(difficultyLevelSelectedEventArgs);
		}
	}
	
	public void MediumButtonSelected()
	{
		if(_isActive)
		{
			Hide();
			// SendEvent to Close this screen and end rally
			DifficultyLevelSelectedEventAgrs difficultyLevelSelectedEventArgs = new DifficultyLevelSelectedEventAgrs();
			difficultyLevelSelectedEventArgs.SelectedDifficultyLevel = DifficultyLevel.Medium;
			OnDifficultyLevelSelected(difficultyLevelSelectedEventArgs);
		}
	}
	
	public void HardButtonSelected()
	{
		if(_isActive)
		{
			Hide();
			// SendEvent to Close this screen and end rally
			DifficultyLevelSelectedEventAgrs difficultyLevelSelectedEventArgs = new DifficultyLevelSelectedEventAgrs();
			difficultyLevelSelectedEventArgs.SelectedDifficultyLevel = DifficultyLevel.Hard;
			OnDifficultyLevelSelected(difficultyLevelSelectedEventArgs);
		}
	}
	#endregion
}

////////////////////////////////////////////////////////////////////////
//  HELPER_CLASSES
////////////////////////////////////////////////////////////////////////

public class DifficultyLevelSelectedEventAgrs : EventArgs
{
	#region Public Properties
	public DifficultyLevel SelectedDifficultyLevel
	{
		get { return _selectedDifficultyLevel; }
		set { _selectedDifficultyLevel = value; }
	}
	#endregion
	
	#region Private Members
	private DifficultyLevel _selectedDifficultyLevel;
	#endregion
}
