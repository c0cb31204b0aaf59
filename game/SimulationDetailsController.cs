/*
 * Shows a simulation-details panel. On Continue it hides the panel and raises ContinueSelected
 * with the training mode, defense type and middle-blocker count. Start fixes those three values to
 * Defense, Perimeter and 1, and no code in this class changes them afterwards. Show loads a shared
 * asset set, waits, fades the panel in and marks it active. Hide marks it inactive, fades it out
 * and unloads the set. Close and Continue act only while the panel is active, so presses during
 * the fade-in delay or after a hide are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimulationDetailsController : MonoBehaviour
{
	#region Vars
	private ScreenAssetManager _assetManager;
	private bool _isActive;
	private TrainingMode _trainingMode;
	private DefenseType _defenseType;
	/// <summary>
	/// Sent as NumberOfMiddleBlockers in ContinueSelected. Start sets it to 1.
	/// </summary>
	private int _numberOfMiddleBlockers;

	public GameObject SimulationDetailsGameObject;

	private TweenAlpha _tweenAlpha;
	private float _animDuration = 0.2f;
	private float _animDelay = 0.2f;
	#endregion
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	public event EventHandler<SimulationDetailsEventArgs> ContinueSelected;
	protected void OnScreenDismissed(ScreenDismissedEventArgs args)
	{
		if (ScreenDismissed != null)
		{
			ScreenDismissed(this, args);
		}
	}
	protected void OnContinueSelected(SimulationDetailsEventArgs args)
	{
		if (ContinueSelected != null)
		{
			ContinueSelected(this, args);
		}
	}
	#region Public Methods
	public void Show()
	{
		StartCoroutine(_Show());
	}
	private IEnumerator _Show()
	{
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet1));
		yield return new WaitForSeconds(_animDelay);
		this.SimulationDetailsGameObject.SetActive(true);
		_tweenAlpha.PlayForward();
		AnalyticsController.instance.LogScreen("simulation_details_page");
		// Set last, so the button callbacks stay ignored until the panel has been activated and
		// its fade started.
		_isActive = true;
	}
	public void Hide()
	{
		StartCoroutine(_hide());
	}
	private IEnumerator _hide()
	{
		_isActive = false;
		_tweenAlpha.PlayForward();
		_tweenAlpha.PlayReverse();
		// Waits the fade length before deactivating, so the fade-out can play.
		yield return new WaitForSeconds(_animDuration);
		this.SimulationDetailsGameObject.SetActive(false);
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
	}
	#endregion
	#region Monobehavior Events
	private void Awake()
	{
		_assetManager = ScreenAssetManager.GetSharedInstance();
	}

	// Use this for initialization
	void Start()
	{
		_trainingMode = TrainingMode.Defense;
		_defenseType = DefenseType.Perimeter;
		_numberOfMiddleBlockers = 1;
		_tweenAlpha = (TweenAlpha)SimulationDetailsGameObject.GetComponent("TweenAlpha");
		_tweenAlpha.duration = _animDuration;
		UIPanel uiPanel = (UIPanel)SimulationDetailsGameObject.GetComponent("UIPanel");
		uiPanel.alpha = 0;
	}

	void OnDestroy()
	{
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
	}
	#endregion
	#region Callbacks
	public void CloseButtonSelected()
	{
		if (_isActive)
		{
			this.Hide();
			// A new args object is built on each dismissal.
			ScreenDismissedEventArgs args = new ScreenDismissedEventArgs();
			args.ScreenItem = ScreenItem.SimulationDetails;
			this.OnScreenDismissed(args);
		}
	}
	public void ContinueButtonSelected()
	{
		if (_isActive)
		{
			this.Hide();
			SimulationDetailsEventArgs args = new SimulationDetailsEventArgs();
			args.TrainingMode = _trainingMode;
			args.DefenseType = _defenseType;
			args.NumberOfMiddleBlockers = _numberOfMiddleBlockers;
			OnContinueSelected(args);
		}
	}
	#endregion
}
