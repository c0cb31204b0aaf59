/*
 * Runs the court selection screen: it loads the screen's assets, reflects the stored court choice
 * and writes a new choice to GameSettings.Court. In the menu scene a choice swaps between two
 * background objects, unloading one asset set and loading the other; in other scenes it swaps the
 * play area and floor textures on two materials. Selection handlers act only while _isActive is
 * set, which _show sets after assets load and Hide clears before unloading.
 */
using UnityEngine;
using System;
using System.Collections;

public class CourtSettingsController : MonoBehaviour 
{
	#region PUBLIC FIELDS
	public GameObject CourtSettingsGameObject;
	
	public UISprite GreenCourtSelectionSprite;
	public UISprite RedCourtSelectionSprite;
	
	public UIToggle GreenCourtToggleButton;
	public UIToggle RedCourtToggleButton;
	
	public GameObject GreenCourtBgGameObject;
	public GameObject RedCourtBgGameObject;
	
	public Texture[] CourtPlayAreaTexture;
	public Texture[] CourtFloorTexture;
	public Material CourtPlayAreaMat;
	public Material CourtFloorMat;
	#endregion
	
	#region PRIVATE_MEMBERS
	private ScreenAssetManager _assetManager;
	private bool _isActive;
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
		StartCoroutine(_show());
	}
	
	private IEnumerator _show()
	{
		// Waits for the screen's assets to finish loading before the screen object is activated.
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CourtSettings, 1, false));
		// enable
		CourtSettingsGameObject.SetActive(true);
		// The Select call here runs before _isActive is set at the end of _show, so it only takes
		// effect if the screen was already active; startsActive gives each toggle its initial
		// state.
		if(AppController.GetSharedInstance().GameSettings.Court == CourtSettings.Court1)
		{
			SelectGreenCourt();
			GreenCourtToggleButton.startsActive = true;
			RedCourtToggleButton.startsActive = false;
		}
		else
		{
			SelectRedCourt();
			GreenCourtToggleButton.startsActive = false;
			RedCourtToggleButton.startsActive = true;
		}
		
		_isActive = true;
	}
	
	public void Hide()
	{
		_isActive = false;
		CourtSettingsGameObject.SetActive(false);
		_assetManager.UnLoadAssetsForScreen(UIScreen.CourtSettings, false);
	}
	
	public void SelectGreenCourt()
	{	
		// update only when screen is opened
		if(_isActive)
		{
			GreenCourtSelectionSprite.alpha = 1f;
			RedCourtSelectionSprite.alpha = 0.25f;
			UpdateCourt(CourtSettings.Court1);
			AppController.GetSharedInstance().GameSettings.Court = CourtSettings.Court1;
		}
	}
	
	public void SelectRedCourt()
	{
		// update only when screen is opened
		if(_isActive)
		{
			RedCourtSelectionSprite.alpha = 1f;
			GreenCourtSelectionSprite.alpha = 0.25f;
			UpdateCourt(CourtSettings.Court2);
			AppController.GetSharedInstance().GameSettings.Court = CourtSettings.Court2;
		}
	}

	void UpdateCourt(CourtSettings selectedCourt)
	{
		if(AppController.GetSharedInstance().CurrentScene == Scene.MenuScene)
		{
			StartCoroutine(UpdateCourtBg(selectedCourt));
		}
		else
		{
			// The enum value minus one indexes both texture arrays, so each array needs an entry
			// for every court.
			int courtIndex = (int)selectedCourt-1;
			CourtPlayAreaMat.mainTexture = CourtPlayAreaTexture[courtIndex];
			CourtFloorMat.mainTexture = CourtFloorTexture[courtIndex];
		}
	}

	IEnumerator UpdateCourtBg(CourtSettings selectedCourt)
	{
		if(selectedCourt == CourtSettings.Court1) 
		{
			// Hides and unloads the old background before loading the new one, and shows the new
			// object only after its assets finish loading.
			RedCourtBgGameObject.SetActive(false);
			_assetManager.UnLoadAssetsForScreen(UIScreen.MenuSceneBgRed, false);
			yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.MenuSceneBgGreen, 1, false));
			GreenCourtBgGameObject.SetActive(true);
		}
		else
		{
			GreenCourtBgGameObject.SetActive(false);
			_assetManager.UnLoadAssetsForScreen(UIScreen.MenuSceneBgGreen, false);
			yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.MenuSceneBgRed, 1, false));
			RedCourtBgGameObject.SetActive(true);
			
		}
	}
	
	#endregion
	
	#region UNITY_METHODS
	void Start () 
	{
		GreenCourtSelectionSprite.alpha = 1f;
		RedCourtSelectionSprite.alpha = 0.25f;
	
	}
	
	
	void Awake()
	{
		_assetManager = ScreenAssetManager.GetSharedInstance();
	}
	#endregion
}
