/*
 * Runs the position-picker screen. It loads the screen's assets, fades the panel in and lets the
 * player pick one of five positions. When Done is pressed it raises an event carrying the choice;
 * when the screen is closed it raises a dismissal event instead. The LB position goes straight to
 * the pick animation, but the other four need a purchase recorded in the shared game state, and
 * picking one without it starts a purchase through the in-app purchase helper, whose callbacks are
 * wired in Start and removed in OnDestroy. The _isActive flag gates all button handlers, and
 * _currentPlayerPosition remembers the highlighted button so the next action can shrink it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class PlayerPositionPickerController : MonoBehaviour
{
	/// <summary>
	/// Scale targets for the pick animation: a picked item shrinks from default (1) to min (0.8),
	/// grows to max (1.2), and returns from max to default when deselected; z stays 1 throughout.
	/// </summary>
	private Vector3 kMinScale = new Vector3(0.8f, 0.8f, 1);
	private Vector3 kMaxScale = new Vector3(1.2f, 1.2f, 1);
	private Vector3 kDefaultScale = new Vector3(1, 1, 1);
	/// <summary>
	/// Leg durations in seconds. A pick with an item already highlighted waits 0.25 to shrink it,
	/// then 0.25 and 0.25 for the two legs, then 0.1, so input returns after 0.85 s; without a
	/// prior highlight it returns after 0.6 s.
	/// </summary>
	private float kScaleUpAnimDuration = 0.25f;
	private float kScaleDownAnimDuration = 0.25f;
	
	private ScreenAssetManager _assetManager;
	/// <summary>
	/// Set true only at the end of _Show and of the pick animation; cleared by _hide and at the
	/// start of the pick animation, so clicks during fades or animations are ignored.
	/// </summary>
	private bool _isActive = false;
	/// <summary>
	/// Keeps its value across Show/Hide, but _Show disables Done, so Done can only send a value
	/// chosen by a pick since the last Show.
	/// </summary>
	private PlayerPosition _selectedPlayerPosition;
	/// <summary>
	/// Button GameObject that is currently highlighted, or null when nothing is; the reset, restore
	/// and unlock paths shrink it back and clear it.
	/// </summary>
	private GameObject _currentPlayerPosition;
	private UITweener.Method scaleAnimStyle;
	private UITweener.Method rotationAnimStyle;
	
	// Animation duration accepted by the TweenAlpha component to play the show/hide animation
	private float _animDuration = 0.2f;
	
	// Animation delay for the TweenAlpha component to play once the player position picker page assets have loaded
	private float _animDelay = 0.2f;

	private TweenAlpha _tweenAlpha;
	private InAppPurchaseHelper _inAppPurchaseHelper;
	/// <summary>
	/// Set by the CanMakePayments callback; UnlockPlayerPosition buys only while it is true.
	/// </summary>
	private bool _isInAppBillingSetup = false;
	
	// GameObjects attached to the GUI
	public GameObject PlayerPositionPanelGameObject;
	public UIButton DoneButton;
	public UIButton LBPositionButton;
	public UIButton LFPositionButton;
	public UIButton RFPositionButton;
	public UIButton MBPositionButton;
	public UIButton RBPositionButton;
	public GameObject LFPositionLockBg;
	public GameObject RFPositionLockBg;	
	public GameObject MBPositionLockBg;
	public GameObject RBPositionLockBg;
	public GameObject LFPositionActiveBg;
	public GameObject RFPositionActiveBg;	
	public GameObject MBPositionActiveBg;
	public GameObject RBPositionActiveBg;
	public GameObject MessageBoxGameObject;
	public UILabel MessageTitle;
	public UILabel MessageDescription;
	public GameObject MessageBoxOkButton;
	public UIButton RestorePurchasesButton;
	
	//Game Events
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	public event EventHandler<PlayerPositionSelectedEventArgs> PlayerPositionSelected;
	
	// Game Events
	protected void OnScreenDismissed(ScreenDismissedEventArgs args)
	{
		// With no subscribers the event is null, so the call is skipped.
		if(ScreenDismissed != null)
			ScreenDismissed(this, args);
	}
	protected void OnPlayerPositionSelected(PlayerPositionSelectedEventArgs args)
	{
		// The analytics call sits inside the subscriber check, so a selection is logged only when
		// someone listens for it.
		if(PlayerPositionSelected != null)
		{
			PlayerPositionSelected(this, args);
			AnalyticsController.instance.OnPositionSelected(args.SelectedPlayerPosition);
		}
	}
	
	public void Show()
	{
		// Returns at once; the rest of the showing runs over later frames.
		StartCoroutine(_Show());
	}
	
	IEnumerator _Show()
	{
		// Wait untill the asset sets have loaded
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet1, 2));
		// The common set finishes loading before the screen's own set starts, and the fade waits
		// for both.
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.PlayerPosition, 1));

		yield return new WaitForSeconds(_animDelay); // Wait for a short while so that transition can take total effect
		
		// Hides any message box left open from an earlier visit before the panel becomes visible.
		MessageBoxGameObject.SetActive(false);
		PlayerPositionPanelGameObject.SetActive(true);
		
		// Lock and active backgrounds are set from the purchase status before the fade starts, so
		// the panel never fades in showing the wrong state.
		UpdatePlayerPositionSelectionUI();
		
		UpdatePlayerPositionButtonStatus(true);
		
		_tweenAlpha.PlayForward(); // Fade in the Player Position panel
		
		AnalyticsController.instance.LogScreen("select_position_page");
		
		// Done stays disabled until PlayPositionPickedAnimation records a pick. The billing check
		// answers through InAppPurchaseHelper_CanMakePaymentsCompleted, which sets
		// _isInAppBillingSetup.
		DoneButton.isEnabled = false;
		_inAppPurchaseHelper.CanMakeInAppPayments();
		
		// Input is accepted only once the panel is shown and refreshed.
		_isActive = true; 
	}
	
	private void UpdatePlayerPositionSelectionUI()
	{
		// Only the four non-LB positions have lock backgrounds. Restore stays enabled only while
		// the unlock is not recorded as purchased.
		if(AppController.GetSharedInstance().GameState.PlayerPositionPurchaseStatus.IsPurchased)
		{
			LFPositionLockBg.SetActive(false);
			RFPositionLockBg.SetActive(false);
			MBPositionLockBg.SetActive(false);
			RBPositionLockBg.SetActive(false);
			LFPositionActiveBg.SetActive(true);
			RFPositionActiveBg.SetActive(true);
			MBPositionActiveBg.SetActive(true);
			RBPositionActiveBg.SetActive(true);
			
			RestorePurchasesButton.isEnabled = false;
		}
		else
		{
			LFPositionActiveBg.SetActive(false);
			RFPositionActiveBg.SetActive(false);
			MBPositionActiveBg.SetActive(false);
			RBPositionActiveBg.SetActive(false);
			LFPositionLockBg.SetActive(true);
			RFPositionLockBg.SetActive(true);
			MBPositionLockBg.SetActive(true);
			RBPositionLockBg.SetActive(true);
			
			RestorePurchasesButton.isEnabled = true;
		}
	}
	
	public void Hide()
	{
		StartCoroutine(_hide());
	}

	IEnumerator _hide()
	{
		// Cleared before the fade so every handler ignores clicks while the panel disappears.
		_isActive = false; // De-activate GUI actions while we are hiding the UI
		_tweenAlpha.PlayForward();
		// The fade-out runs in reverse over the TweenAlpha duration that Start sets from
		// _animDuration.
		_tweenAlpha.PlayReverse(); // Fade out the player position picker panel
		// Same 0.2 s as the tween, so the panel is deactivated only after it has faded.
		yield return new WaitForSeconds(_animDuration);
		PlayerPositionPanelGameObject.SetActive(false);
		
		// Unload all associated assets
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1);
		// The message box set is unloaded too, because ShowMessage may have loaded it during this
		// visit.
		_assetManager.UnLoadAssetsForScreen(UIScreen.PlayerPosition);
		_assetManager.UnLoadAssetsForScreen(UIScreen.MessageBox);
	}
	
	#region User input event handling methods
	
	// Event handler for the close button event
	public void CloseButtonSelected()
	{
		// Ignored while hidden or while a pick animation is running.
		if (_isActive) {
			// Resets before hiding so the next Show starts with no highlighted item.
			ResetAnimationsAndUI();
			Hide();
			
			ScreenDismissedEventArgs args = new ScreenDismissedEventArgs();
			args.ScreenItem = ScreenItem.PlayerPositionPicker;
			OnScreenDismissed (args);
		}
	}
	
	/// <summary>
	/// Snaps the highlighted item back without a visible animation: its tweens run from max to
	/// default in 0.01 s, its rotation is stopped, its selected background is swapped for the
	/// active one, and the highlight is cleared. _selectedPlayerPosition is left unchanged.
	/// </summary>
	private void ResetAnimationsAndUI()
	{
		if(_currentPlayerPosition != null)
		{
			// Each position button needs children named SelectedBgOuterSprite, PositionLabel and
			// ActiveBgSprite; if one is missing, FindChild gives null and reading .gameObject
			// throws.
			GameObject selectedBg = _currentPlayerPosition.transform.FindChild("SelectedBgOuterSprite").gameObject;
			GameObject positionLabel = _currentPlayerPosition.transform.FindChild("PositionLabel").gameObject;
			TweenRotation tweenRotation = selectedBg.GetComponentInChildren<TweenRotation>();
			if(tweenRotation != null)
				tweenRotation.enabled = false;
			TweenScale tweenScale = selectedBg.GetComponentInChildren<TweenScale>();
			if(tweenScale != null)
			{
				tweenScale.ResetToBeginning();
				tweenScale.from = kMaxScale;
				tweenScale.to = kDefaultScale;
				tweenScale.duration = 0.01f;
				tweenScale.Play();
			}
			TweenScale tweenScaleForLabel = positionLabel.GetComponentInChildren<TweenScale>();
			if(tweenScaleForLabel != null)
			{
				tweenScaleForLabel.ResetToBeginning();
				tweenScaleForLabel.from = kMaxScale;
				tweenScaleForLabel.to = kDefaultScale;
				tweenScaleForLabel.duration = 0.01f;
				tweenScaleForLabel.Play();
			}
			
			selectedBg.SetActive(false);
			GameObject activeBg = _currentPlayerPosition.transform.FindChild("ActiveBgSprite").gameObject;
			activeBg.SetActive(true);
			
			_currentPlayerPosition = null;
		}
	}
	
	// Event handler for the done button event
	public void DoneButtonSelected()
	{
		// Reached only after a pick, since _Show disables Done and only the pick animation enables
		// it.
		if (_isActive) {		
			ResetAnimationsAndUI();
			Hide();
			
			PlayerPositionSelectedEventArgs args = new PlayerPositionSelectedEventArgs();
			args.SelectedPlayerPosition = _selectedPlayerPosition;
			OnPlayerPositionSelected(args);
		}
	}
	
	// Event handler for the restore button event
	public void RestoreButtonSelected()
	{
		// Shrinks any highlight with the normal 0.25 s tween without waiting for it, disables the
		// buttons, shows a message with no OK button, then asks the helper to restore. The result
		// arrives in InAppPurchaseHelper_AllPurchasesRestored.
		if (_isActive) {
			if(_currentPlayerPosition != null)
			{
				GameObject selectedBg = _currentPlayerPosition.transform.FindChild("SelectedBgOuterSprite").gameObject;
				GameObject positionLabel = _currentPlayerPosition.transform.FindChild("PositionLabel").gameObject;
				TweenRotation tweenRotation = selectedBg.GetComponentInChildren<TweenRotation>();
				if(tweenRotation != null)
					tweenRotation.enabled = false;
				TweenScale tweenScale = selectedBg.GetComponentInChildren<TweenScale>();
				if(tweenScale != null)
				{
					tweenScale.ResetToBeginning();
					tweenScale.from = kMaxScale;
					tweenScale.to = kDefaultScale;
					tweenScale.duration = kScaleDownAnimDuration;
					tweenScale.method = scaleAnimStyle;
					tweenScale.Play();
				}
				TweenScale tweenScaleForLabel = positionLabel.GetComponentInChildren<TweenScale>();
				if(tweenScaleForLabel != null)
				{
					tweenScaleForLabel.ResetToBeginning();
					tweenScaleForLabel.from = kMaxScale;
					tweenScaleForLabel.to = kDefaultScale;
					tweenScaleForLabel.duration = kScaleDownAnimDuration;
					tweenScaleForLabel.method = scaleAnimStyle;
					tweenScaleForLabel.Play();
				}
				
				selectedBg.SetActive(false);
				GameObject activeBg = _currentPlayerPosition.transform.FindChild("ActiveBgSprite").gameObject;
				activeBg.SetActive(true);
				
				_currentPlayerPosition = null;
			}
			
			// LB is not listed here, but ShowMessage disables all five position buttons, LB
			// included.
			LFPositionButton.isEnabled = false;
			RFPositionButton.isEnabled = false;
			MBPositionButton.isEnabled = false;
			RBPositionButton.isEnabled = false;
			DoneButton.isEnabled = false;
			RestorePurchasesButton.isEnabled = false;
			
			// No OK button, so the progress message stays until the restore callback replaces it
			// with a result message that has one.
			StartCoroutine(ShowMessage(string.Empty, "RESTORE PURCHASES IS IN PROGRESS...", false));
			_inAppPurchaseHelper.RestoreAllPurchases();
		}
	}
	
	// Event handler for each player position button
	public void PlayerPositionPicked(GameObject playerPosition)
	{
		// The first two characters of the GameObject name choose the position, so button names
		// must start with LB, LF, RF, MB or RB.
		string positionCode = playerPosition.name.Substring(0,2);
		// A second click on the item that is already highlighted does nothing.
		if(_isActive && playerPosition != null && _currentPlayerPosition != playerPosition)
		{
			// LB is always selectable; the other four need the unlock to be recorded as purchased,
			// and otherwise a purchase starts.
			if(positionCode == "LB" || AppController.GetSharedInstance().GameState.PlayerPositionPurchaseStatus.IsPurchased)
			{
				AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.ChoosePosition, false);
				StartCoroutine(PlayPositionPickedAnimation(playerPosition));
			}
			else
			{
				StartCoroutine(UnlockPlayerPosition());
			}
		}
	}
	
	// Position picked animation method
	IEnumerator PlayPositionPickedAnimation(GameObject playerPosition)
	{
		// Blocks input until the animation finishes, where the flag is set back to true.
		_isActive = false;
		
		if(playerPosition != null)
		{
			string positionCode = playerPosition.name.Substring(0,2);
			// An unknown code leaves the previous selection in place but still enables Done.
			switch(positionCode)
			{
				case "LF":
					_selectedPlayerPosition = PlayerPosition.LeftFront;
					break;
				case "RF":
					_selectedPlayerPosition = PlayerPosition.RightFront;
					break;
				case "LB":
					_selectedPlayerPosition = PlayerPosition.LeftBack;
					break;
				case "RB":
					_selectedPlayerPosition = PlayerPosition.RightBack;
					break;
				case "MB":
					_selectedPlayerPosition = PlayerPosition.MiddleBack;
					break;
				default:
					break;
			}
			
			DoneButton.isEnabled = true;
		}
		
		// The previous highlight shrinks from max back to default and is swapped back to its
		// active background before the new item starts animating.
		if(_currentPlayerPosition != null)
		{
			GameObject selectedBg = _currentPlayerPosition.transform.FindChild("SelectedBgOuterSprite").gameObject;
			GameObject positionLabel = _currentPlayerPosition.transform.FindChild("PositionLabel").gameObject;
			TweenRotation tweenRotation = selectedBg.GetComponentInChildren<TweenRotation>();
			if(tweenRotation != null)
				tweenRotation.enabled = false;
			TweenScale tweenScale = selectedBg.GetComponentInChildren<TweenScale>();
			if(tweenScale != null)
			{
				tweenScale.ResetToBeginning();
				tweenScale.from = kMaxScale;
				tweenScale.to = kDefaultScale;
				tweenScale.duration = kScaleDownAnimDuration;
				tweenScale.method = scaleAnimStyle;
				tweenScale.Play();
			}
			TweenScale tweenScaleForLabel = positionLabel.GetComponentInChildren<TweenScale>();
			if(tweenScaleForLabel != null)
			{
				tweenScaleForLabel.ResetToBeginning();
				tweenScaleForLabel.from = kMaxScale;
				tweenScaleForLabel.to = kDefaultScale;
				tweenScaleForLabel.duration = kScaleDownAnimDuration;
				tweenScaleForLabel.method = scaleAnimStyle;
				tweenScaleForLabel.Play();
			}
			
			// Waits for the shrink tween to finish before swapping that item's backgrounds.
			yield return new WaitForSeconds(kScaleDownAnimDuration);
			
			selectedBg.SetActive(false);
			GameObject activeBg = _currentPlayerPosition.transform.FindChild("ActiveBgSprite").gameObject;
			activeBg.SetActive(true);
		}
		
		// The picked item swaps its active background for the selected one.
		GameObject pickedActiveBg = playerPosition.transform.FindChild("ActiveBgSprite").gameObject;
		pickedActiveBg.SetActive(false);
	
		GameObject pickedSelectedBg = playerPosition.transform.FindChild("SelectedBgOuterSprite").gameObject;
		pickedSelectedBg.SetActive(true);
		
		GameObject pickedPositionLabel = playerPosition.transform.FindChild("PositionLabel").gameObject;
		
		// These lookups are not null-checked, so every pickable item must have a TweenScale under
		// both its selected background and its label, and a TweenRotation under the background.
		TweenScale pickedTweenScale = pickedSelectedBg.GetComponentInChildren<TweenScale>();
		pickedTweenScale.ResetToBeginning();
		pickedTweenScale.from = kDefaultScale;
		pickedTweenScale.to = kMinScale;
		pickedTweenScale.duration = kScaleDownAnimDuration;
		pickedTweenScale.method = scaleAnimStyle;
		
		TweenScale pickedTweenScaleForLabel = pickedPositionLabel.GetComponentInChildren<TweenScale>();
		pickedTweenScaleForLabel.ResetToBeginning();
		pickedTweenScaleForLabel.from = kDefaultScale;
		pickedTweenScaleForLabel.to = kMinScale;
		pickedTweenScaleForLabel.duration = kScaleDownAnimDuration;
		pickedTweenScaleForLabel.method = scaleAnimStyle;
		
		// Background and label start together with the same settings so they stay in step.
		pickedTweenScale.Play();
		pickedTweenScaleForLabel.Play();
		
		yield return new WaitForSeconds(kScaleDownAnimDuration);
		
		// Second leg: from 0.8 up to 1.2, leaving the item enlarged while it stays highlighted.
		pickedTweenScale.ResetToBeginning();
		pickedTweenScale.from = kMinScale;
		pickedTweenScale.to = kMaxScale;
		pickedTweenScale.duration = kScaleUpAnimDuration;
		pickedTweenScale.method = scaleAnimStyle;
		
		pickedTweenScaleForLabel.ResetToBeginning();
		pickedTweenScaleForLabel.from = kMinScale;
		pickedTweenScaleForLabel.to = kMaxScale;
		pickedTweenScaleForLabel.duration = kScaleUpAnimDuration;
		pickedTweenScaleForLabel.method = scaleAnimStyle;
		
		pickedTweenScale.Play();
		pickedTweenScaleForLabel.Play();
		
		yield return new WaitForSeconds(kScaleUpAnimDuration);
		
		// Rotation starts only after both scale legs; it keeps running until a deselect disables
		// it.
		TweenRotation pickedTweenRotation = pickedSelectedBg.GetComponentInChildren<TweenRotation>();
		pickedTweenRotation.ResetToBeginning();
		pickedTweenRotation.method = rotationAnimStyle;
		pickedTweenRotation.enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		
		_isActive = true;
		// Recorded only at the end, so the repeated-click check does not match this item until
		// then; the cleared _isActive covers that gap.
		_currentPlayerPosition = playerPosition;
	}
	#endregion
	
	#region Initializer methods
	void Awake()
	{
		// Taken in Awake so it is set before Start and OnDestroy use it.
		_assetManager = ScreenAssetManager.GetSharedInstance();
	}
	
	void Start () 
	{
		// Set the animation duration for the TweenAlpha component
		_tweenAlpha = (TweenAlpha)PlayerPositionPanelGameObject.GetComponent("TweenAlpha");
		// _hide waits this same duration before deactivating the panel.
		_tweenAlpha.duration = _animDuration;
		
		// Set the Player Position Panel alpha value to 0 on start so that we use the transition animation effect to display the panel.
		UIPanel panel = (UIPanel)PlayerPositionPanelGameObject.GetComponent("UIPanel");
		// Starting at alpha 0 lets the first Show fade in from invisible.
		panel.alpha = 0;
		
		MessageBoxGameObject.SetActive(false);
		
		// Setup events here	
		_inAppPurchaseHelper = (InAppPurchaseHelper)FindObjectOfType(typeof(InAppPurchaseHelper));
		
		// FindObjectOfType must find a helper in the scene; every handler below depends on it.
		_inAppPurchaseHelper.AddCanMakePaymentsCompletedEventHandler(new CanMakePaymentsCompletedEventHandler(InAppPurchaseHelper_CanMakePaymentsCompleted));
		_inAppPurchaseHelper.AddGetAvailableInAppProductsCompletedEventHandler(new GetAvailableInAppProductsCompletedEventHandler(InAppPurchaseHelper_GetAvailableInAppProductsCompleted));
        _inAppPurchaseHelper.AddInAppProductTransactionCompletedEventHandler(new InAppProductTransactionCompletedEventHandler(InAppPurchaseHelper_InAppProductTransactionCompleted));
		_inAppPurchaseHelper.AddAllPurchasesRestoredEventHandler(new AllPurchasesRestoredEventHandler(InAppPurchaseHelper_AllPurchasesRestored));
	}
	#endregion
	
	/// <summary>
	/// Unloads the same three asset sets as _hide and unsubscribes from the helper, so it no longer
	/// calls back into a destroyed controller.
	/// </summary>
	void OnDestroy()
	{
		// Unload all associated assets
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1);
		_assetManager.UnLoadAssetsForScreen(UIScreen.PlayerPosition);
		_assetManager.UnLoadAssetsForScreen(UIScreen.MessageBox);
		
		_inAppPurchaseHelper.RemoveCanMakePaymentsCompletedEventHandler(new CanMakePaymentsCompletedEventHandler(InAppPurchaseHelper_CanMakePaymentsCompleted));
		_inAppPurchaseHelper.RemoveGetAvailableInAppProductsCompletedEventHandler(new GetAvailableInAppProductsCompletedEventHandler(InAppPurchaseHelper_GetAvailableInAppProductsCompleted));
        _inAppPurchaseHelper.RemoveInAppProductTransactionCompletedEventHandler(new InAppProductTransactionCompletedEventHandler(InAppPurchaseHelper_InAppProductTransactionCompleted));
		_inAppPurchaseHelper.RemoveAllPurchasesRestoredEventHandler(new AllPurchasesRestoredEventHandler(InAppPurchaseHelper_AllPurchasesRestored));
	}
	
	private void InAppPurchaseHelper_CanMakePaymentsCompleted(object sender, CanMakePaymentEventArgs args)
	{
		// The answer comes as a string; only an exact, case-sensitive "true" enables buying, and
		// any other value, null included, turns it off.
		if(string.Compare(args.CanMakePayments, "true") == 0)
		{
			_isInAppBillingSetup = true;
			_inAppPurchaseHelper.GetAvailableInAppProducts();
		}
		else
		{
			_isInAppBillingSetup = false;
		}
	}
	
	private void InAppPurchaseHelper_GetAvailableInAppProductsCompleted(object sender, GetAvailableInAppProductsEventArgs args)
	{
	}
	
	/// <summary>
	/// Counts as restored only when the call succeeded and the returned list contains the unlock
	/// product. A successful restore of other products shows the failure message.
	/// </summary>
	private void InAppPurchaseHelper_AllPurchasesRestored(object sender, AllPurchasesRestoredEventArgs args)
	{
		bool isPlayerPositionRestored = false;
		if(args.Success)
		{
			foreach (string restoredProduct in args.RestoredProducts)
			{
				if(restoredProduct == "com.belvazo.belvazo.playerposition.unlockallpositions")
				{
					isPlayerPositionRestored = true;
				}
			}
		}
		
		if(isPlayerPositionRestored)
		{
			LFPositionLockBg.SetActive(false);
			RFPositionLockBg.SetActive(false);
			MBPositionLockBg.SetActive(false);
			RBPositionLockBg.SetActive(false);
			LFPositionActiveBg.SetActive(true);
			RFPositionActiveBg.SetActive(true);
			MBPositionActiveBg.SetActive(true);
			RBPositionActiveBg.SetActive(true);
			
			// ShowMessage disables every position button; they come back when OK is pressed.
			StartCoroutine(ShowMessage(string.Empty, "RESTORE PURCHASES SUCCESS..."));
			RestorePurchasesButton.isEnabled = false;
		}
		else
		{
			StartCoroutine(ShowMessage(string.Empty, "RESTORE PURCHASES FAILED..."));
			RestorePurchasesButton.isEnabled = true;
		}
	}
	
	/// <summary>
	/// The unlock visuals change only on success. The four non-LB buttons are re-enabled either
	/// way, and Done stays disabled until the next pick.
	/// </summary>
	private void InAppPurchaseHelper_InAppProductTransactionCompleted(object sender, InAppTransactionEventArgs args)
	{
		if(args.Success)
		{
			LFPositionLockBg.SetActive(false);
			RFPositionLockBg.SetActive(false);
			MBPositionLockBg.SetActive(false);
			RBPositionLockBg.SetActive(false);
			LFPositionActiveBg.SetActive(true);
			RFPositionActiveBg.SetActive(true);
			MBPositionActiveBg.SetActive(true);
			RBPositionActiveBg.SetActive(true);
		}
		
		LFPositionButton.isEnabled = true;
		RFPositionButton.isEnabled = true;
		MBPositionButton.isEnabled = true;
		RBPositionButton.isEnabled = true;
	}
	
	/// <summary>
	/// Shrinks and clears any highlight, waiting 0.25 s for the tween, then disables the four
	/// locked buttons and Done. It buys only when the network is reachable and billing is set up;
	/// otherwise it shows a message whose OK button re-enables all five position buttons.
	/// </summary>
	public IEnumerator UnlockPlayerPosition()
	{
		if(_currentPlayerPosition != null)
		{
			GameObject selectedBg = _currentPlayerPosition.transform.FindChild("SelectedBgOuterSprite").gameObject;
			GameObject positionLabel = _currentPlayerPosition.transform.FindChild("PositionLabel").gameObject;
			TweenRotation tweenRotation = selectedBg.GetComponentInChildren<TweenRotation>();
			if(tweenRotation != null)
				tweenRotation.enabled = false;
			TweenScale tweenScale = selectedBg.GetComponentInChildren<TweenScale>();
			if(tweenScale != null)
			{
				tweenScale.ResetToBeginning();
				tweenScale.from = kMaxScale;
				tweenScale.to = kDefaultScale;
				tweenScale.duration = kScaleDownAnimDuration;
				tweenScale.method = scaleAnimStyle;
				tweenScale.Play();
			}
			TweenScale tweenScaleForLabel = positionLabel.GetComponentInChildren<TweenScale>();
			if(tweenScaleForLabel != null)
			{
				tweenScaleForLabel.ResetToBeginning();
				tweenScaleForLabel.from = kMaxScale;
				tweenScaleForLabel.to = kDefaultScale;
				tweenScaleForLabel.duration = kScaleDownAnimDuration;
				tweenScaleForLabel.method = scaleAnimStyle;
				tweenScaleForLabel.Play();
			}
			
			yield return new WaitForSeconds(kScaleDownAnimDuration);
			
			selectedBg.SetActive(false);
			GameObject activeBg = _currentPlayerPosition.transform.FindChild("ActiveBgSprite").gameObject;
			activeBg.SetActive(true);
			
			_currentPlayerPosition = null;
		}
		
		string productIdentifier = "com.belvazo.belvazo.playerposition.unlockallpositions";
		LFPositionButton.isEnabled = false;
		RFPositionButton.isEnabled = false;
		MBPositionButton.isEnabled = false;
		RBPositionButton.isEnabled = false;
		DoneButton.isEnabled = false;
		
		// Offline, for example, gives the "INTERNET CONNECTION NOT FOUND" message and no purchase
		// request is made.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(_isInAppBillingSetup)
			{
				if(!string.IsNullOrEmpty(productIdentifier))
				{
					PurchasePlayerPosition(productIdentifier);
				}
			}
			else
			{
				StartCoroutine(ShowMessage(string.Empty, "IN APP BILLING NOT SETUP"));
			}
		}
		else
		{
			StartCoroutine(ShowMessage(string.Empty, "INTERNET CONNECTION NOT FOUND"));
		}
	}
	
	/// <summary>
	/// Saves a record with PaymentInProgress true before asking the helper to buy; the outcome
	/// comes back through InAppPurchaseHelper_InAppProductTransactionCompleted.
	/// </summary>
	private void PurchasePlayerPosition(string productIdentifier)
	{
		InAppPaymentStatusData appPaymentStatusData = new InAppPaymentStatusData();
		appPaymentStatusData.ProductIdentifier = productIdentifier;
		appPaymentStatusData.PaymentInProgress = true;
		PersistenceManager.SaveInAppPaymentStatus(appPaymentStatusData);
		
		_inAppPurchaseHelper.PurchaseProductPack(productIdentifier);
	}
	
	/// <summary>
	/// Covers all five buttons, LB included, unlike the purchase paths, which toggle only the other
	/// four.
	/// </summary>
	private void UpdatePlayerPositionButtonStatus(bool status)
	{
		LBPositionButton.isEnabled = status;
		LFPositionButton.isEnabled = status;
		RFPositionButton.isEnabled = status;
		MBPositionButton.isEnabled = status;
		RBPositionButton.isEnabled = status;
	}
	
	/// <summary>
	/// Disables the position buttons before the asset load yields, so no pick can start while the
	/// box is being prepared; showOkButton is false only for the restore-in-progress message.
	/// </summary>
	IEnumerator ShowMessage(string title, string message, bool showOkButton = true)
	{
		UpdatePlayerPositionButtonStatus(false);
		
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.MessageBox, 1));
		
		MessageTitle.text = title;
		MessageDescription.text = message;
		
		if(showOkButton)
		{
			MessageBoxOkButton.SetActive(true);
		}
		else
		{
			MessageBoxOkButton.SetActive(false);
		}
		
		MessageBoxGameObject.SetActive(true);
	}
	
	/// <summary>
	/// Closes the box, unloads its assets and re-enables all five position buttons. Done is left as
	/// it was.
	/// </summary>
	public void OkButtonSelected()
	{
		MessageBoxGameObject.SetActive(false);
		
		_assetManager.UnLoadAssetsForScreen(UIScreen.MessageBox);
		
		UpdatePlayerPositionButtonStatus(true);
	}
}
