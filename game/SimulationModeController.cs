/*
 * Shows a simulation-mode picker with four mode buttons and a close button. It uses the same load,
 * wait and fade-in cycle to show, and fade-out then unload to hide, as the other panels. While the
 * panel is active, each mode button hides it, reports the mode to AnalyticsController and then
 * raises SimulationModeSelected with that mode. Close raises ScreenDismissed with
 * ScreenItem.SimulationMode instead. Awake fetches the asset manager, and Start caches the tween
 * and zeroes the panel alpha; both must run before Show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimulationModeController : MonoBehaviour
{
	#region Vars
	private ScreenAssetManager _assetManager;
	/// <summary>
	/// True only between the end of _Show and the start of _hide. Every button callback checks it,
	/// so a tap during the fade-in delay or while fading out does nothing.
	/// </summary>
	private bool _isActive;
	private TweenAlpha _tweenAlpha;
	public GameObject SimulationModeGameObject;
	private float _animDuration = 0.2f;
	private float _animDelay = 0.2f;
	#endregion
	#region Events
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissed;
	public event EventHandler<SimulationModeSelectedEventAgrs> SimulationModeSelected;
	protected void OnScreenDismissed(ScreenDismissedEventArgs args)
	{
		if (this.ScreenDismissed != null)
		{
			this.ScreenDismissed(this, args);
		}
	}
	protected void OnSimulationModeSelected(SimulationModeSelectedEventAgrs args)
	{
		if (SimulationModeSelected != null)
		{
			SimulationModeSelected(this, args);
		}
	}
	#endregion
	#region Public Methods
	public void Show()
	{
		StartCoroutine(this._Show());
	}
	private IEnumerator _Show()
	{
		yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet1));
		yield return new WaitForSeconds(_animDelay);
		this.SimulationModeGameObject.SetActive(true);
		_tweenAlpha.PlayForward();
		AnalyticsController.instance.LogScreen("simulation_mode_selection_page");
		_isActive = true;
	}
	public void Hide()
	{
		StartCoroutine(this._hide());
	}
	IEnumerator _hide()
	{
		_isActive = false;
		_tweenAlpha.PlayForward();
		_tweenAlpha.PlayReverse();
		// _animDuration matches the tween duration set in Start, so the object is deactivated as
		// the fade-out ends.
		yield return new WaitForSeconds(_animDuration);
		this.SimulationModeGameObject.SetActive(false);
		_assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
	}
	#endregion
	#region Monobehavior Events
	// Use this for initialization
	void Awake()
	{
		_assetManager = ScreenAssetManager.GetSharedInstance();
	}
	private void Start()
	{
		_tweenAlpha = (TweenAlpha)SimulationModeGameObject.GetComponent("TweenAlpha");
		_tweenAlpha.duration = _animDuration;
		UIPanel uiPanel = (UIPanel)SimulationModeGameObject.GetComponent("UIPanel");
		// The panel starts invisible, so the first fade-in begins from alpha 0.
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
			ScreenDismissedEventArgs args = new ScreenDismissedEventArgs();
			args.ScreenItem = ScreenItem.SimulationMode;
			this.OnScreenDismissed(args);
		}
	}
	public void PracticeButtonSelected()
	{
		if (_isActive)
		{
			// Hide runs first. _hide clears _isActive before its first yield, so further taps on
			// any button return early.
			this.Hide();
			SimulationModeSelectedEventAgrs args = new SimulationModeSelectedEventAgrs();
			args.SelectedSimulationMode = SimulationMode.Practice;
			// Analytics is told the mode before listeners receive the event.
			AnalyticsController.instance.OnSimulationModeSelected(SimulationMode.Practice);
			this.OnSimulationModeSelected(args);
		}
	}
	public void BestOutOf10ButtonSelected()
	{
		if (_isActive)
		{
			this.Hide();
			SimulationModeSelectedEventAgrs args = new SimulationModeSelectedEventAgrs();
			args.SelectedSimulationMode = SimulationMode.BestOutOf10;
			AnalyticsController.instance.OnSimulationModeSelected(SimulationMode.BestOutOf10);
			this.OnSimulationModeSelected(args);
		}
	}
	public void DoubleOrNothingButtonSelected()
	{
		if (_isActive)
		{
			this.Hide();
			SimulationModeSelectedEventAgrs args = new SimulationModeSelectedEventAgrs();
			args.SelectedSimulationMode = SimulationMode.DoubleOrNothing;
			AnalyticsController.instance.OnSimulationModeSelected(SimulationMode.DoubleOrNothing);
			this.OnSimulationModeSelected(args);
		}
	}
	public void ChallengeButtonSelected()
	{
		if (_isActive)
		{
			this.Hide();
			SimulationModeSelectedEventAgrs args = new SimulationModeSelectedEventAgrs();
			args.SelectedSimulationMode = SimulationMode.Challenge;
			AnalyticsController.instance.OnSimulationModeSelected(SimulationMode.Challenge);
			this.OnSimulationModeSelected(args);
		}
	}
	#endregion
}
