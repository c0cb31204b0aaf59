/*
 * Drives the in-game heads-up display, switching it between a game-mode group and an
 * evaluation-mode group and passing button presses out as events. Show loads two shared asset sets
 * in a coroutine before it activates the panel, and Hide stops that coroutine and unloads the same
 * sets. In evaluation, which button set is visible depends on the app's current simulation mode:
 * practice, double or nothing, or any other mode. One flag holds whether the camera control panel
 * is visible, and ToggleCameraControls flips it. The ball trajectory flag is kept in step with the
 * shared visualization helper. Pause presses leave through PauseButtonSelected and camera-mode
 * choices through CameraModeChanged.
 */
using UnityEngine;
using System.Collections;


public class HUDController : MonoBehaviour {
	public event System.EventHandler<System.EventArgs> PauseButtonSelected;
	public event System.EventHandler<CameraModeSelectedEventArgs> CameraModeChanged;

    private ScreenAssetManager      _assetManager;
	private bool 					_isActive;
	private bool 					_isBallTrajectoryEnabled = true;
	private bool 					_isCamConrolVisible;
	private CameraMode 				_cameraMode;
	/// <summary>
	/// Start creates one args object, and every CameraModeChanged raise reuses it with the mode
	/// overwritten, so listeners always receive the same instance. A handler that keeps it sees the
	/// latest mode, not the mode that was raised.
	/// </summary>
	private CameraModeSelectedEventArgs _cameraModeSelectedEventArgs;
	/// <summary>
	/// World position the camera control panel is reset to each time EnterEvaluationMode replays
	/// its animation.
	/// </summary>
	private Vector3 				_initialPositionForCamControlPanel = new Vector3(-55,-10, 0);

	public GameEvaluationController GameEvaluationController;

	public GameObject HUDPanelGameObject;
	public GameObject EvaluationModeGroupGameObject;
	public GameObject GameModeGroupGameObject;
	
	public GameObject DefaultEvaluationModeUIButtons;	//* Default buttons for practice mode
	public GameObject DoubleOrNothingModeUIButtons; 	//* Buttons added to practice mode, for the translation from pratice to double or nothing mode
	public GameObject BestOutOf10AndChallengeModeUIButtons;	//* Buttons added to practice mode, for the translation from pratice to challenge and best of ten mode

	public TimerController TimerController;
	
	public UITweener CamControlPanelAnimationComponent;
	public GameObject ExpandArrowGameObject;
	public GameObject CollapseArrowGameObject;

	public GameObject PauseButtonGameObject;
	public UIToggle TrajectoryToggleButton;

	public GameObject TopLeftControlGroup;
	public GameObject TopRightControlGroup;
	public GameObject EvaluationMessage;

	public UILabel ScoreLabel;
	public UILabel ChallengeModeTimerLabel;
	public GameObject ChallengeModeTimerGameObject;

	/// <summary>
	/// Read-only view of the trajectory flag. Show and EnterEvaluationMode set it true, and
	/// BallTrajectoryButtonSelected flips it.
	/// </summary>
	public bool IsBallTrajectoryEnabled{
		get {return _isBallTrajectoryEnabled;}
	}

	void Start() {
		_cameraModeSelectedEventArgs = new CameraModeSelectedEventArgs();
		// Screen height over width, where 0.75 is the 4:3 reference. For 1920x1080 the ratio is
		// 0.5625, so correctionFactor is 0.75/0.5625 ≈ 1.33. Both top corner groups grow by a
		// third, and the evaluation message's x moves a third further out while y and z stay put.
		// At exactly 4:3 nothing changes.
		float screenAspectRatio = (float)Screen.height/(float)Screen.width;
		if(!Mathf.Approximately(screenAspectRatio,0.75f))
		{
			Vector3 initialPosition = EvaluationMessage.transform.localPosition;
			float correctionFactor = 0.75f/screenAspectRatio;
			Vector3 newPosition = initialPosition;
			newPosition.x*=correctionFactor;
			TopLeftControlGroup.transform.localScale = Vector3.one * correctionFactor;
			TopRightControlGroup.transform.localScale = Vector3.one * correctionFactor;
			EvaluationMessage.transform.localPosition = newPosition;
		}
	}

	void OnDestroy() {
    }

	void Awake()
    {
        // Fetched in Awake, so _Show and Hide depend on Awake having run first.
        _assetManager = ScreenAssetManager.GetSharedInstance();
    }

	public void Show(HUDViewMode viewMode) {
		// The coroutine runs on this component, so Hide's StopAllCoroutines cancels it mid-load.
		StartCoroutine(_Show(viewMode));
	}

    IEnumerator _Show(HUDViewMode viewMode)
    {
        // The two sets load one after the other, and both finish before the panel is activated
        // below. Hide must pass the same set IDs and flag to UnLoadAssetsForScreen.
        yield return StartCoroutine(_assetManager.LoadAssetsForScreen (UIScreen.CommonAssetSet2, 1, false));
        yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet1, 1, false));
        
		HUDPanelGameObject.SetActive(true);


		// The challenge timer is shown only in Challenge mode, in either view mode.
		if (AppController.GetSharedInstance ().GameState.CurrentSimulationMode == SimulationMode.Challenge)
			ChallengeModeTimerGameObject.SetActive (true);
		else
			ChallengeModeTimerGameObject.SetActive (false);


		// Button selection matches EnterEvaluationMode plus logging, so a change to one branch's
		// set needs the same change there.
		if (viewMode == HUDViewMode.Evaluation) {
			EvaluationModeGroupGameObject.SetActive(true);
			if (AppController.GetSharedInstance().GameState.CurrentSimulationMode == SimulationMode.Practice)
			{
				DoubleOrNothingModeUIButtons.SetActive(false);
				BestOutOf10AndChallengeModeUIButtons.SetActive(false);	
				DefaultEvaluationModeUIButtons.SetActive(true);
				LogAgregator.Log("DefaultEvaluationModeUIButtons");
			}
			else if (AppController.GetSharedInstance ().GameState.CurrentSimulationMode == SimulationMode.DoubleOrNothing)
			{
				DefaultEvaluationModeUIButtons.SetActive(false);
				BestOutOf10AndChallengeModeUIButtons.SetActive(false);	
				DoubleOrNothingModeUIButtons.SetActive(true);
				LogAgregator.Log("DoubleOrNothingModeUIButtons");
			}
			else	//Best Of 10 or Challenge Mode
			{
				DefaultEvaluationModeUIButtons.SetActive(false);
				DoubleOrNothingModeUIButtons.SetActive(false);	
				BestOutOf10AndChallengeModeUIButtons.SetActive(true);
				LogAgregator.Log("BestOutOf10AndChallengeModeUIButtons");
			}
			GameModeGroupGameObject.SetActive(false);
		}
		else
		{
			GameModeGroupGameObject.SetActive(true);
			EvaluationModeGroupGameObject.SetActive(false);
		}
		// These flags are set only after both loads have completed.
		_isActive = true;
		_isBallTrajectoryEnabled = true;
    }

	/// <summary>
	/// Unloads the same two sets _Show loaded; calling Hide while _Show is still loading stops it.
	/// </summary>
	public void Hide() {
        StopAllCoroutines();
        _isActive = false;
        HUDPanelGameObject.SetActive (false);
        _assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet2, false);
        _assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet1, false);
    }

	public void EnterEvaluationMode(bool userReceivedBall) {
		LogAgregator.Log ("EvaluationModeGroupGameObject");
		// The evaluation message is chosen from whether the user received the ball, before the
		// group is shown.
		GameEvaluationController.SetMessage(userReceivedBall);
		EvaluationModeGroupGameObject.SetActive (true);

		if (AppController.GetSharedInstance().GameState.CurrentSimulationMode == SimulationMode.Practice)
		{
			DoubleOrNothingModeUIButtons.SetActive(false);
			BestOutOf10AndChallengeModeUIButtons.SetActive(false);	
			DefaultEvaluationModeUIButtons.SetActive(true);
		}
		else if (AppController.GetSharedInstance ().GameState.CurrentSimulationMode == SimulationMode.DoubleOrNothing)
		{
			DefaultEvaluationModeUIButtons.SetActive(false);
			BestOutOf10AndChallengeModeUIButtons.SetActive(false);	
			DoubleOrNothingModeUIButtons.SetActive(true);
		}
		else	//Best Of 10 or Challenge Mode
		{
			DefaultEvaluationModeUIButtons.SetActive(false);
			DoubleOrNothingModeUIButtons.SetActive(false);	
			BestOutOf10AndChallengeModeUIButtons.SetActive(true);
		}

		GameModeGroupGameObject.SetActive (false);

		// Setup before showing the panel, because the animation uses the elementbounds to animate. 
		CamControlPanelAnimationComponent.gameObject.transform.position = _initialPositionForCamControlPanel;
		CamControlPanelAnimationComponent.Play(true);
		// Play(true) runs the tween forward, and the flag is set to match so the next
		// ToggleCameraControls collapses the panel.
		_isCamConrolVisible = true;
		
		// The toggle, the visualization helper and the flag are all switched on together, so they
		// agree when evaluation starts.
		TrajectoryToggleButton.Set(true);
		
		VisualizationHelper.GetSharedVisualizationHelper().ShowBallTrajectory();
		_isBallTrajectoryEnabled = true;
	}

	public void SetScore(string scoreText) {
		ScoreLabel.text = scoreText;
	}

	/// <summary>
	/// Resets the timer, then swaps groups. ToggleCameraControls flips rather than sets, so after
	/// EnterEvaluationMode (flag true) this collapses the panel. A second call with no evaluation
	/// in between would expand it again.
	/// </summary>
	public void EnterGameMode() {
		TimerController.Reset ();
		GameModeGroupGameObject.SetActive (true);
		EvaluationModeGroupGameObject.SetActive (false);

		ToggleCameraControls();
	}

	public void ExitGameMode() {
		GameModeGroupGameObject.SetActive(false);
	}

	public void ExitEvaluationMode() {
		EvaluationModeGroupGameObject.SetActive(false);
	}

	/// <summary>
	/// Shows both groups at once, unlike every other mode switch here.
	/// </summary>
	public void EnterEvaluationModeForDebug() {
		EvaluationModeGroupGameObject.SetActive(true);
		GameModeGroupGameObject.SetActive (true);
	}

	/// <summary>
	/// Hides the pause button while paused. Resume and Reset show it again, and all three forward
	/// to TimerController.
	/// </summary>
	public void Pause() {
		PauseButtonGameObject.SetActive(false);
		TimerController.Pause ();
	}

	public void Resume() {
		PauseButtonGameObject.SetActive (true);
		TimerController.Resume ();
	}

	public void Reset() {
		PauseButtonGameObject.SetActive (true);
		TimerController.Reset ();
	}

	/// <summary>
	/// Flips the flag and plays the tween forward when the panel is now visible, in reverse when
	/// hidden. It then shows the arrow for the next action: collapse while open, expand while
	/// closed.
	/// </summary>
	public void ToggleCameraControls() {
		_isCamConrolVisible = !_isCamConrolVisible;
		CamControlPanelAnimationComponent.Play(_isCamConrolVisible);
		
		if (_isCamConrolVisible) {
			ExpandArrowGameObject.SetActive (false);
			CollapseArrowGameObject.SetActive (true);
		}
		else {
			ExpandArrowGameObject.SetActive (true);
			CollapseArrowGameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Maps the pressed button's name to a mode. Any other name keeps the previous _cameraMode, and
	/// the event is still raised with it.
	/// </summary>
	public void SelectCameraMode(GameObject ButtonGameObject) {
		
		if (ButtonGameObject.name == "ZoomToggleButton") {
			_cameraMode = CameraMode.Zoom;
		}
		else if (ButtonGameObject.name == "RotateToggleButton") {
			_cameraMode = CameraMode.Rotate;
		}
		else if (ButtonGameObject.name == "PanToggleButton"){
			_cameraMode = CameraMode.Pan;
		}
		
		_cameraModeSelectedEventArgs.SelectedCameraMode = _cameraMode;
		OnCameraModeChanged(_cameraModeSelectedEventArgs);
	}

	/// <summary>
	/// Toggles on the stored flag, not on the button's state: it hides or shows the trajectory,
	/// then inverts the flag.
	/// </summary>
	public void BallTrajectoryButtonSelected(GameObject BallTrajectoryButton) {
		
		if (_isBallTrajectoryEnabled) {
			VisualizationHelper.GetSharedVisualizationHelper().HideBallTrajectory();
			_isBallTrajectoryEnabled = false;
		}
		else {
			VisualizationHelper.GetSharedVisualizationHelper().ShowBallTrajectory();
			_isBallTrajectoryEnabled = true;
		}
		
	}

	public void PauseSelected() {
		OnPauseButtonSelected();
	}

	/// <summary>
	/// The null check skips raising when nothing is subscribed.
	/// </summary>
	private void OnPauseButtonSelected() {
		if(PauseButtonSelected != null) {
			PauseButtonSelected(this, System.EventArgs.Empty);
		}
	}

	private void OnCameraModeChanged(CameraModeSelectedEventArgs args) {
		if(CameraModeChanged != null) {
			CameraModeChanged(this, args);
		}
	}
}
