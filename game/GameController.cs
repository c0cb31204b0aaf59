/*
 * Runs one volleyball rally in which the user controls a defender. StartSimulationForPlayer picks
 * a scenario, and the StartSimulation coroutine configures both teams, builds the ball trajectory,
 * enters first person and starts both team simulations after a two-second wait. Team events then
 * move the ball; the hit freezes both teams and raises SimulationWillEnterFreeze.
 * UnFreezeSimulationAfterDelay opens a difficulty-timed window in which HandleInput moves the
 * player, then it tests reach, plays the hit and places the ghost. CompleteSimulation runs on
 * DefensiveTeam's completion event and reports whether the ball was received, while Update reads
 * the shared flags each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour, InteractionControllerDelegate {
	
	public BallController BallController;
	public CameraController CameraController;
    public HUDController HUDController;
    public HumanPlayerIndicatorController HumanPlayerIndicatorController;

	public TeamController OffensiveTeam;
	public TeamController DefensiveTeam;
	public ScenarioController ScenarioController;

    public HandViewController PlayerHandViewController;

    public PlayerController MalePlayerGhost;
    public PlayerController FemalePlayerGhost;

	public PromptManager promptManager;

    public PlayerController MalePlayerFinalPoseController;
    public PlayerController FemalePlayerFinalPoseController;

    /// <summary>
    /// Set by PauseSimulation and cleared by ResumeSimulation or RestartSimulation; while set,
    /// Update does nothing, so the camera stops following and the challenge clock stops counting.
    /// </summary>
    bool _isPaused;

    public Texture2D[] CourtInsideTextures;
    public Texture2D[] CourtOutsideTextures;

    public Renderer CourtInside;
    public Renderer CourtOutside;

    /// <summary>
    /// Shared index into both court texture arrays, advanced and wrapped by OnCourtButtonSelected.
    /// </summary>
    int _courtTextureIndex;

    PlayerPosition _selectedPosition;
    ScenarioData _currentScenario;
    public ScenarioData currentScenario {
        get {
            return _currentScenario;
        }
    }

	Dictionary<PlayerRole, PlayerController> _offensivePlayers;
	Dictionary<PlayerRole, PlayerController> _defensivePlayers;
	
	PlayerController _passer;
	PlayerController _setter;
	PlayerController _hitter;

	/// <summary>
	/// Filled by OffensiveTeam in StartSimulation and read afterwards for the ideal receiving
	/// position used to place the hands and the ghost.
	/// </summary>
	BallPositionData _ballPositionData;
	BallTrajectoryData _ballTrajectoryData;

	/// <summary>
	/// Guards against overlapping runs: both StartSimulationForPlayer overloads return early while
	/// it is set, and only CompleteSimulation or RestartSimulation clear it.
	/// </summary>
	bool _isDemoInProgress;
	// Set while the debug tools' simulation runs; they are told when it completes.
	bool _isDebugSimulation;

    /// <summary>
    /// Height band and horizontal radius for CheckUserCanReceiveBall; for Easy, Medium and Hard the
    /// distance is replaced by the difficulty constants below before each check.
    /// </summary>
    float _minimumHeightToReceiveBall = 0.3048f;
    float _maximumHeightToReceiveBall = 1.2f;
    float _maximumDistanceToReceiveBall = 0.762f;

    /// <summary>
    /// True only during the control window in UnFreezeSimulation; HandleInput moves the player and
    /// Update keeps the camera and hands on the player only while it is set.
    /// </summary>
    bool _canControlPlayer;
	/// <summary>
	/// Set at the offensive pass and at the end of the control window, cleared just before the
	/// receive; while set, Update turns the player, hands and camera toward the ball every frame.
	/// </summary>
	bool _lookAtBallDirection;

    /// <summary>
    /// Result of the reach test, passed to BallController.DoHit and to both teams' completion
    /// calls, and reported in SimulationCompletedEventArgs.
    /// </summary>
    bool _canReceiveBall;

    /// <summary>
    /// StartChallengeModeTimer only arms the clock; it starts counting when the offensive pass sets
    /// _isStartChallengeModeTimer, so the two minutes run from the first ball contact.
    /// </summary>
    bool _isChallengeModeTimerActive;
    float _challengeModeElapsedTime;
    bool _isStartChallengeModeTimer;

    private const float kMaximumDistanceToReceiveBallInEasyMode = 1f;
    private const float kMaximumDistanceToReceiveBallInMediumMode = 0.75f;
    private const float kMaximumDistanceToReceiveBallInHardMode = 0.5f;

	void Start () {
		OffensiveTeam.OffensivePassBallLeftHand += new System.EventHandler<System.EventArgs>(TeamController_OffensivePassBallLeftHand);
		OffensiveTeam.OffensiveSetBallLeftHand += new System.EventHandler<System.EventArgs>(TeamController_OffensiveSetBallLeftHand);
		OffensiveTeam.OffensiveHitBallLeftHand += new System.EventHandler<System.EventArgs>(TeamController_OffensiveHitBallLeftHand);
		OffensiveTeam.OffenseSimulationComplete += new System.EventHandler<System.EventArgs>(TeamController_OffenseSimulationComplete);
		
		DefensiveTeam.DefenseSimulationComplete += new System.EventHandler<System.EventArgs>(TeamController_DefenseSimulationComplete);

		_isChallengeModeTimerActive = false;
		_isStartChallengeModeTimer = false;
		_challengeModeElapsedTime = 0;
	}
	
	// Update is called once per frame
	void Update () {

        if (_isPaused) {
            return;
        }

		bool enableFirstPersonView = true;
		if (enableFirstPersonView) {
			// Keeps the first-person camera and hand view on the player while HandleInput moves
			// them.
			if (_canControlPlayer) {
				CameraController.SetCameraPosition(DefensiveTeam.UserControlledPlayer.transform.position);
				PlayerHandViewController.gameObject.transform.position = DefensiveTeam.UserControlledPlayer.transform.position;
			}
			if (_lookAtBallDirection) {
				Vector3 lookAtPosition = BallController.BallGameObject.transform.position;
				DefensiveTeam.UserControlledPlayer.LookAtDirecttion(lookAtPosition);
				PlayerHandViewController.LookAtDirecttion(lookAtPosition);
				CameraController.LookAtDirecttion(lookAtPosition);
			}
		}

		if (_isChallengeModeTimerActive) {
			if (_isStartChallengeModeTimer) {
				_challengeModeElapsedTime += Time.deltaTime;
				// Remaining whole seconds of the two-minute round: after 45.3 s elapsed,
				// (int)(74.7) is 74, shown as "01 : 14".
				int challengeModeRemainingTimeInSeconds = (int)(120 - _challengeModeElapsedTime);
				int seconds = challengeModeRemainingTimeInSeconds % 60;
				int minutes = challengeModeRemainingTimeInSeconds / 60;
				HUDController.ChallengeModeTimerLabel.text = string.Format("{0:00} : {1:00}", minutes, seconds);
				
				// When 120 s are reached the event is raised and the clock is disarmed and zeroed,
				// so it fires once per StartChallengeModeTimer.
				if (_challengeModeElapsedTime >= 2 * 60) {
					ChallengeModeTimerCompleted(this, System.EventArgs.Empty);
					_isChallengeModeTimerActive = false;
					_isStartChallengeModeTimer = false;
					_challengeModeElapsedTime = 0;
				}
			}
		}
		
	}
	
	public void InitializeTeams() {
		OffensiveTeam.InitializeTeam();
		DefensiveTeam.InitializeTeam();
	}

	public event System.EventHandler<System.EventArgs> SimulationWillEnterFreeze;
	public event System.EventHandler<SimulationCompletedEventArgs> SimulationCompleted;
	
	public event System.EventHandler<System.EventArgs> ChallengeModeTimerCompleted;
	
	public void StartSimulationForPlayer(PlayerPosition playerPosition) {

		// Calls made during a running rally are ignored rather than queued.
		if (!_isDemoInProgress) {
			_isDemoInProgress = true;
			_isDebugSimulation = false;
			
			_selectedPosition = playerPosition;
            _currentScenario = ScenarioController.GenerateScenario(_selectedPosition);
			
			StartCoroutine(StartSimulation());
		}
	}

    /// <summary>
    /// Debug-tools entry that plays a given scenario with custom reach bounds instead of a
    /// generated one.
    /// </summary>
    public void StartSimulationForPlayer(PlayerPosition playerPosition, 
                ScenarioData scenario, float minimumHeightToReceiveBall, 
                float maximumHeightToReceiveBall, float maximumDistanceToReceiveBall) {

        if (!_isDemoInProgress) {
            _isDemoInProgress = true;
            _isDebugSimulation = true;

            _minimumHeightToReceiveBall = minimumHeightToReceiveBall;
            // The third argument is a height span above the minimum, not an absolute height: 0.3
            // and 0.9 give a top of 1.2.
            _maximumHeightToReceiveBall = minimumHeightToReceiveBall + maximumHeightToReceiveBall;
            _maximumDistanceToReceiveBall = maximumDistanceToReceiveBall;

            _selectedPosition = playerPosition;
            _currentScenario = scenario;
            
            StartCoroutine(StartSimulation());

            // The rally is set up by now: the overlays show its scenario and the user's player.
            DebugTools.GetSharedDebugTools().DisplayDebugItems(scenario);
            DebugTools.GetSharedDebugTools().ShowUserBoundaryMarking(DefensiveTeam.UserControlledPlayer.transform);
        }
    }

    public void UnFreezeSimulationAfterDelay () {
		StartCoroutine(UnFreezeSimulation());
	}

    /// <summary>
    /// Freezes the teams directly and halts pausable waits, so the running coroutines resume
    /// exactly where they stopped.
    /// </summary>
    public void PauseSimulation () {
        
        _isPaused = true;

        PausableWaitManager.Pause();

        HUDController.Pause();
        OffensiveTeam.Freeze();
        DefensiveTeam.Freeze();
        PlayerHandViewController.Pause();
        BallController.Pause();
    }

    public void ResumeSimulation () {

        PausableWaitManager.Resume();

        HUDController.Resume();

        // During the control window the teams are frozen on purpose since the hit, so resuming
        // must not release them; UnFreezeSimulation does that when its wait ends.
        if (!_canControlPlayer) {
            OffensiveTeam.UnFreeze();
            DefensiveTeam.UnFreeze();
        }

        PlayerHandViewController.Resume();
        BallController.Resume();
        _isPaused = false;
    }

	/// <summary>
	/// StopAllCoroutines aborts a StartSimulation or UnFreezeSimulation mid-wait, then the flags
	/// are cleared so the next StartSimulationForPlayer is accepted; the challenge clock is left as
	/// it is.
	/// </summary>
	public void RestartSimulation () {

		StopAllCoroutines();

        HUDController.Reset();
        OffensiveTeam.Reset();
        DefensiveTeam.Reset();
        BallController.Reset();

		_isDemoInProgress = false;
		_canControlPlayer = false;
		_lookAtBallDirection = false;
        _canReceiveBall = false;
        _isPaused = false;
	}

    /// <summary>
    /// Hides the user's player and shows, for the avatar's gender, a ghost in the ideal pass pose
    /// beside a final-pose model at the user's spot, so both can be compared; the transform is read
    /// before the player is deactivated.
    /// </summary>
    public void EnterEvaluationMode () {

        var userControlledPlayerTransform = DefensiveTeam.UserControlledPlayer.gameObject.transform;

        DefensiveTeam.UserControlledPlayer.gameObject.SetActive(false);

        // Without ghosts the user's player stays hidden and nothing else is shown.
        if (MalePlayerGhost == null || FemalePlayerGhost == null) {
            return;
        }

        if (AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male) {

            MalePlayerGhost.gameObject.SetActive(true);
            MalePlayerGhost.AnimationController.PlayerAnimator.SetBool("DefensivePass", true);

            MalePlayerFinalPoseController.UpdatePlayerFinalPoseModelColor();
            MalePlayerFinalPoseController.gameObject.transform.position = userControlledPlayerTransform.position;
            MalePlayerFinalPoseController.gameObject.transform.rotation = userControlledPlayerTransform.rotation;

            MalePlayerFinalPoseController.gameObject.SetActive(true);
            MalePlayerFinalPoseController.AnimationController.PlayerAnimator.SetBool("DefensivePass", true);

        } else {

            FemalePlayerGhost.gameObject.SetActive(true);
            FemalePlayerGhost.AnimationController.PlayerAnimator.SetBool("DefensivePass", true);

            FemalePlayerFinalPoseController.UpdatePlayerFinalPoseModelColor();
            FemalePlayerFinalPoseController.gameObject.transform.position = userControlledPlayerTransform.position;
            FemalePlayerFinalPoseController.gameObject.transform.rotation = userControlledPlayerTransform.rotation;

            FemalePlayerFinalPoseController.gameObject.SetActive(true);
            FemalePlayerFinalPoseController.AnimationController.PlayerAnimator.SetBool("DefensivePass", true);
        }
    }

    /// <summary>
    /// Hides both genders' models regardless of which one was shown.
    /// </summary>
    public void ExitEvaluationMode () {

        if (MalePlayerGhost == null || FemalePlayerGhost == null) {
            return;
        }

        BallController.Hide();

        DefensiveTeam.UserControlledPlayer.gameObject.SetActive(true);

        MalePlayerGhost.gameObject.SetActive(false);
        FemalePlayerGhost.gameObject.SetActive(false);

        MalePlayerFinalPoseController.gameObject.SetActive(false);
        FemalePlayerFinalPoseController.gameObject.SetActive(false);

        HumanPlayerIndicatorController.Hide();
    }

	/// <summary>
	/// Resets the elapsed time and arms the clock without starting it; see
	/// _isChallengeModeTimerActive.
	/// </summary>
	public void StartChallengeModeTimer () {
		_challengeModeElapsedTime = 0;
		_isChallengeModeTimerActive = true;
		_isStartChallengeModeTimer  = false;
	}

	public void StopChallengeModeTimer () {
		_isChallengeModeTimerActive = false;
		_isStartChallengeModeTimer = false;
	}
	
	/// <summary>
	/// The reach test runs later against this trajectory, so every step that shapes it happens
	/// before the user gets control.
	/// </summary>
	IEnumerator StartSimulation () {

        _canReceiveBall = false;

		bool enableFirstPersonView = true;

		DefensiveTeam.SetUserControlledPlayer(_selectedPosition);
		OffensiveTeam.ConfigureForScenario(_currentScenario);
		DefensiveTeam.ConfigureForScenario(_currentScenario);
				
		bool isTargetPositionAcceptable = true;
		_ballPositionData = new BallPositionData();
		// Each attempt reconfigures both teams from the changed scenario before asking for ball
		// positions again, since the target depends on that configuration; at most three attempts
		// are made.
		OffensiveTeam.GetBallPositionData(_ballPositionData, out isTargetPositionAcceptable);
		
		if (!isTargetPositionAcceptable) {

            // target position is not acceptable, choose a target position in the other side of the court
            ScenarioController.ChooseBallTargetPositionAwayFromNet(_selectedPosition, _currentScenario);

	        OffensiveTeam.ConfigureForScenario(_currentScenario);
	        DefensiveTeam.ConfigureForScenario(_currentScenario);

	        OffensiveTeam.GetBallPositionData(_ballPositionData, out isTargetPositionAcceptable);
	        if (!isTargetPositionAcceptable) {

                // target position is still not acceptable, choose a setting code with max height and choose target position way from the net
                ScenarioController.ChooseSettingCodeWithLargestHeight(_currentScenario);

                OffensiveTeam.ConfigureForScenario(_currentScenario);
                DefensiveTeam.ConfigureForScenario(_currentScenario);

                OffensiveTeam.GetBallPositionData(_ballPositionData, out isTargetPositionAcceptable);
                if (!isTargetPositionAcceptable) {
                    // we should never reach here
                }
	        }
        }

        // Built from whatever position data the last attempt produced.
        _ballTrajectoryData = TrajectoryHelper.GetSharedTrajectoryHelper().GetBallTrajectoryData(_ballPositionData, _currentScenario.HitType);

		OffensiveTeam.BallTrajectoryData = _ballTrajectoryData;
		DefensiveTeam.BallTrajectoryData = _ballTrajectoryData;
		
		OffensiveTeam.GetPlayerSpecificTimesForScenario();
		DefensiveTeam.GetPlayerSpecificTimesForScenario();
		
		// The defenders copy the offense's timings so both sides move on the same clock as the
		// ball.
		DefensiveTeam.TimeToReachForBallInPass = OffensiveTeam.TimeToReachForBallInPass;
		DefensiveTeam.TimeToReachForBallInSet = OffensiveTeam.TimeToReachForBallInSet;
		DefensiveTeam.TimeToReachForBallInHit = OffensiveTeam.TimeToReachForBallInHit;
		
		DefensiveTeam.TimeToCompleteLocomotionForSetter = OffensiveTeam.TimeToCompleteLocomotionForSetter;
		DefensiveTeam.TimeToCompleteLocomotionForHitter = OffensiveTeam.TimeToCompleteLocomotionForHitter;
		
		// Players are placed only after the per-player times are known.
		OffensiveTeam.SetPlayersAtInitialPosition();
		DefensiveTeam.SetPlayersAtInitialPosition();
				
		BallController.BallTrajectoryData = _ballTrajectoryData;
		// BallController gets the trajectory before Reset.
		BallController.Reset();
		
		VisualizationHelper visualizationHelper = VisualizationHelper.GetSharedVisualizationHelper();
		visualizationHelper.GenerateBallTrajectory(_ballTrajectoryData);
		
		if (enableFirstPersonView) {
			Vector3 playerPosition = DefensiveTeam.UserControlledPlayer.transform.position;
			Quaternion playerRotation = DefensiveTeam.UserControlledPlayer.transform.rotation;

			CameraController.EnterFirstPersonMode(playerPosition);			

			PlayerHandViewController.gameObject.transform.rotation = playerRotation;
			PlayerHandViewController.gameObject.transform.position = playerPosition;
			DefensiveTeam.UserControlledPlayer.Hide();
			PlayerHandViewController.Show();
		}
		
		// Pausable, so a pause during the setup delays the start of play.
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(2f);
	
		OffensiveTeam.SimulateOffense();
		DefensiveTeam.SimulateDefense();

		promptManager.OnSimulationStarted();
	}
	
	/// <summary>
	/// Switches back to third person for evaluation, clears the run guard so a new rally can start,
	/// then reports the received flag to any subscriber.
	/// </summary>
	void CompleteSimulation () {

		DefensiveTeam.UserControlledPlayer.AnimationController.PlayerAnimator.SetFloat("IdleIndex", 1);
		DefensiveTeam.UserControlledPlayer.Show();
		PlayerHandViewController.Hide();
		
		BallController.SwitchToThirdPersonView();
		CameraController.SwitchToEvaluationModeCamView();
		
		this._isDemoInProgress = false;

		if (_isDebugSimulation)
			DebugTools.GetSharedDebugTools().OnSimulationComplete();

        // The feedback screen is logged for analytics in every mode except Practice.
        if (AppController.GetSharedInstance().GameState.CurrentSimulationMode != SimulationMode.Practice) {
    		AnalyticsController.instance.LogScreen("simulation_feedback_page");
        }

		if (SimulationCompleted != null) {
			SimulationCompletedEventArgs eventArgs = new SimulationCompletedEventArgs();
			eventArgs.UserReceivedBall = _canReceiveBall;
			SimulationCompleted(this, eventArgs);
		}

	}
    
    /// <summary>
    /// Called at the hit; the teams stay frozen until UnFreezeSimulation finishes its wait.
    /// </summary>
    private void FreezeSimulation () {

        SimulationWillEnterFreeze(this, System.EventArgs.Empty);

		OffensiveTeam.Freeze();
		DefensiveTeam.Freeze();
    }

	/// <summary>
	/// Gives the user a difficulty-dependent time to move, then decides the outcome from where the
	/// player ended up and plays it out.
	/// </summary>
	IEnumerator UnFreezeSimulation () {

        _canControlPlayer = true;
        HUDController.TimerController.StartTimer();

        float freezeDuration = 0;
        DifficultyLevel currentDifficulty = AppController.GetSharedInstance().GameState.CurrentDifficultyLevel;
        // An unlisted difficulty leaves the duration at 0, so control ends on the next resume of
        // the coroutine.
        switch (currentDifficulty) {
        case DifficultyLevel.Easy:
            freezeDuration = BelvaZoCommon.kFreezeDurationForEasy;
            break;
        case DifficultyLevel.Medium:
            freezeDuration = BelvaZoCommon.kFreezeDurationForMedium;
            break;
        case DifficultyLevel.Hard:
            freezeDuration = BelvaZoCommon.kFreezeDurationForHard;
            break;
        default:
            break;
        }

		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(freezeDuration);

        HUDController.TimerController.StopTimer();

		this._canControlPlayer = false;
		this._lookAtBallDirection = true;
		
		OffensiveTeam.UnFreeze();
		DefensiveTeam.UnFreeze();

        // Tested from the player's position at the end of the window, after all HandleInput moves.
        _canReceiveBall = CheckUserCanReceiveBall(_ballTrajectoryData.HitTrajectoryData, _currentScenario.HitType);

        BallController.DoHit(_currentScenario.HitType, _canReceiveBall );

        if (_canReceiveBall) {

            // The pass animation starts 0.2 s before the ball's ideal arrival: a flight time of
            // 1.0 s gives a 0.8 s wait.
            float ballFlightTime = _ballTrajectoryData.IdealReceiveTrajectoryData.FlightTime;
            float timeToWait = ballFlightTime - 0.2f;
            Mathf.Clamp(timeToWait, 0, ballFlightTime);

            bool enableFirstPersonView = true;
            
            yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWait);

            DefensiveTeam.UserControlledPlayer.DoDefensivePass();
            
            if (enableFirstPersonView) {

				PlayerHandViewController.DoDefensivePass();
				// 0.14 s here plus 0.06 s below make up the 0.2 s lead, matching the 0.20 s wait
				// of the other branch.
				yield return PausableWaitManager.NewPausableWait().WaitForSeconds(0.14f);

				_lookAtBallDirection = false;

                // Horizontal direction from the hit's end back to its start, so forward faces the
                // hitter and Cross(up, forward) gives the player's right.
                Vector3 receiveDirectionForward = _ballTrajectoryData.HitTrajectoryData.StartPosition - _ballTrajectoryData.HitTrajectoryData.EndPosition;
				receiveDirectionForward.y = 0f;
				receiveDirectionForward.Normalize();
				Vector3 receiveDirectionRight = Vector3.Cross(Vector3.up, receiveDirectionForward);
				receiveDirectionRight.Normalize();

				// Places the hand view relative to the ideal receiving point: 0.08 to the left,
				// 0.88 down and 0.58 back, lowered another 0.08 for the female avatar.
				Vector3 handPosition =  _ballPositionData.IdealReceivingPosition + receiveDirectionRight * (-1 * 0.08f) +
					Vector3.up * (-1 * 0.88f) +
					receiveDirectionForward * (-1 * 0.58f);

                if (AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Female) {
                    handPosition = handPosition + Vector3.up * (-1 * 0.08f);
                }

				// The look target is levelled to the hands' height so they turn only about the
				// vertical axis.
				Vector3 handLookAtPosition = _ballTrajectoryData.HitTrajectoryData.StartPosition;
				handLookAtPosition.y = handPosition.y;
				PlayerHandViewController.transform.position = handPosition;
				PlayerHandViewController.transform.LookAt(handLookAtPosition);

                BallController.SwitchToFirstPersonView();

				yield return PausableWaitManager.NewPausableWait().WaitForSeconds(0.06f);
                
            } else {
				yield return PausableWaitManager.NewPausableWait().WaitForSeconds(0.20f);
				_lookAtBallDirection = false;
			}

            AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.VolleyBalllHit, false, 1);

            yield return PausableWaitManager.NewPausableWait().WaitForSeconds(1); // to wait till the ball reaches the player

        } else {

            _lookAtBallDirection = false;

            // A missed ball is followed through the whole hit and its bounce before the ghost is
            // placed.
            yield return PausableWaitManager.NewPausableWait().WaitForSeconds(_ballTrajectoryData.HitTrajectoryData.FlightTime);
            yield return PausableWaitManager.NewPausableWait().WaitForSeconds(_ballTrajectoryData.BounceTrajectoryData.FlightTime);
        }

        if (MalePlayerGhost != null && FemalePlayerGhost != null) {

            Vector3 idealReceiveDirectionForward = _ballTrajectoryData.HitTrajectoryData.StartPosition - _ballTrajectoryData.HitTrajectoryData.EndPosition;
            idealReceiveDirectionForward.y = 0f;
            idealReceiveDirectionForward.Normalize();
            Vector3 idealReceiveDirectionRight = Vector3.Cross(Vector3.up, idealReceiveDirectionForward);
            idealReceiveDirectionRight.Normalize();

            // The ghost stands where a player would need to be for the ideal receiving point to
            // land on the common offset, expressed along the receive direction's right, forward
            // and up axes, and faces the hitter.
            Vector3 ghostPosition = _ballPositionData.IdealReceivingPosition + idealReceiveDirectionRight * (-1 * BelvaZoCommon.kIdealReceivingPointOffsetFromPlayerPosition.x) +
                idealReceiveDirectionForward * (-1 * BelvaZoCommon.kIdealReceivingPointOffsetFromPlayerPosition.z) + 
                Vector3.up * (-1 * BelvaZoCommon.kIdealReceivingPointOffsetFromPlayerPosition.y);
            
            Quaternion ghostRotation = Quaternion.LookRotation(idealReceiveDirectionForward);
            
            MalePlayerGhost.transform.position = ghostPosition;
            MalePlayerGhost.transform.rotation = ghostRotation;
            
            FemalePlayerGhost.transform.position = ghostPosition;
            FemalePlayerGhost.transform.rotation = ghostRotation;
            
            CameraController.GhostPosition = ghostPosition;
			
			// Logs the gap between the ideal spot and where the user stood, then the distance the
			// player moved, and resets that counter for the next rally.
			AnalyticsController.instance.LogSimulationDistance(
				(ghostPosition - DefensiveTeam.UserControlledPlayer.transform.position ).magnitude);
			AnalyticsController.instance.LogDistanceSpent(DefensiveTeam.UserControlledPlayer.Distance);
			DefensiveTeam.UserControlledPlayer.Distance =0; 

        }

		// The user's player is turned to face where the hit started before the teams finish.
		Vector3 playerReceiveDirectionForward = _ballTrajectoryData.HitTrajectoryData.StartPosition - DefensiveTeam.UserControlledPlayer.transform.position; 
		playerReceiveDirectionForward.y = 0f;
		playerReceiveDirectionForward.Normalize();
		DefensiveTeam.UserControlledPlayer.transform.rotation = Quaternion.LookRotation(playerReceiveDirectionForward);
        
		// CompleteSimulation runs once DefensiveTeam raises DefenseSimulationComplete.
		OffensiveTeam.CompleteOffenseSimulation(_canReceiveBall);
		DefensiveTeam.CompleteDefenseSimulation(_canReceiveBall);
	}

	/// <summary>
	/// Samples the hit path every 0.02 units of straight-line length and returns true if any sample
	/// is strictly inside the height band and within the horizontal radius. On Hard a sample must
	/// also lie in front of the player; an unlisted difficulty passes no sample. For a 5-unit hit,
	/// 250 steps give 251 samples, and on Hard (radius 0.5, squared 0.25) a sample offset by 0.3
	/// and 0.3 gives 0.18 and counts.
	/// </summary>
	bool CheckUserCanReceiveBall(TrajectoryData hitTrajectoryData, HitType hitType) {
		
		Vector3 playerPosition = DefensiveTeam.UserControlledPlayer.transform.position;
		Vector3 playerForward = DefensiveTeam.UserControlledPlayer.transform.forward;
		Vector3 playerRight = DefensiveTeam.UserControlledPlayer.transform.right;
		
		Vector3 playerXZPlanePosition = playerPosition;
		playerXZPlanePosition.y = 0f;

        DifficultyLevel currentDifficulty = AppController.GetSharedInstance().GameState.CurrentDifficultyLevel;
        switch (currentDifficulty) {
            case DifficultyLevel.Easy:
                _maximumDistanceToReceiveBall = kMaximumDistanceToReceiveBallInEasyMode;
                break;
            case DifficultyLevel.Medium:
                _maximumDistanceToReceiveBall = kMaximumDistanceToReceiveBallInMediumMode;
                break;
            case DifficultyLevel.Hard:
                _maximumDistanceToReceiveBall = kMaximumDistanceToReceiveBallInHardMode;
                break;
            default:
                break;
        }

        float squaredMaximumDistanceToReceiveBall = _maximumDistanceToReceiveBall * _maximumDistanceToReceiveBall;

        bool canReceiveBall = false;

		Dictionary<float, Vector3> ballPositionsInReceivingRange = new Dictionary<float, Vector3>();

		// An Attack is sampled along the straight line between its end points; other hits use
		// TrajectoryHelper's curve at the same normalized t.
		if (hitType == HitType.Attack) {
			Vector3 hitTrajVector = hitTrajectoryData.EndPosition - hitTrajectoryData.StartPosition;
			float hitTrajectoryLength = hitTrajVector.magnitude;
			int numberOfIterations = (int)(hitTrajectoryLength / 0.02f);
			for (int i = 0; i <= numberOfIterations; i++) {
				float t = (float)i / (float)numberOfIterations;
				Vector3 point = Vector3.Lerp(hitTrajectoryData.StartPosition, hitTrajectoryData.EndPosition, t);
				if (point.y > _minimumHeightToReceiveBall && point.y < _maximumHeightToReceiveBall) {
                    Vector3 pointXZPlane = point;
                    pointXZPlane.y = 0f;
                    Vector3 toPoint = pointXZPlane - playerXZPlanePosition;

                    if ((currentDifficulty == DifficultyLevel.Hard && Vector3.Dot(playerForward, toPoint) > 0) ||
                        (currentDifficulty == DifficultyLevel.Medium || currentDifficulty == DifficultyLevel.Easy)) {

	                    float xx = (pointXZPlane.x - playerXZPlanePosition.x) * (pointXZPlane.x - playerXZPlanePosition.x);
	                    float zz = (pointXZPlane.z - playerXZPlanePosition.z) * (pointXZPlane.z - playerXZPlanePosition.z);

                        // Squared distances are compared so no square root is needed.
                        if (xx + zz < squaredMaximumDistanceToReceiveBall) {
	                        ballPositionsInReceivingRange.Add(t, point);
	                        canReceiveBall = true;
	                    }
	                }
				}
			}
		} else {
			
			Vector3 hitTrajVector = hitTrajectoryData.EndPosition - hitTrajectoryData.StartPosition;
			float hitTrajectoryLength = hitTrajVector.magnitude;
			int numberOfIterations = (int)(hitTrajectoryLength / 0.02f);
			for (int i = 0; i <= numberOfIterations; i++) {
				float t = (float)i / (float)numberOfIterations;
				Vector3 point = TrajectoryHelper.GetSharedTrajectoryHelper().GetPointOnTrajectoryAtTime(hitTrajectoryData, t);
				if (point.y > _minimumHeightToReceiveBall && point.y < _maximumHeightToReceiveBall) {
                    Vector3 pointXZPlane = point;
                    pointXZPlane.y = 0f;
                    Vector3 toPoint = pointXZPlane - playerXZPlanePosition;

                    if ((currentDifficulty == DifficultyLevel.Hard && Vector3.Dot(playerForward, toPoint) > 0) ||
                        (currentDifficulty == DifficultyLevel.Medium || currentDifficulty == DifficultyLevel.Easy)) {

	                    float xx = (pointXZPlane.x - playerXZPlanePosition.x) * (pointXZPlane.x - playerXZPlanePosition.x);
	                    float zz = (pointXZPlane.z - playerXZPlanePosition.z) * (pointXZPlane.z - playerXZPlanePosition.z);

                        if (xx + zz < squaredMaximumDistanceToReceiveBall) {
	                        ballPositionsInReceivingRange.Add(t, point);
	                        canReceiveBall = true;
	                    }
	                }
				}

			}
		}
		
		return canReceiveBall;
	}
	
	/// <summary>
	/// The pass is where the ball first appears and where the challenge clock starts counting.
	/// </summary>
	void TeamController_OffensivePassBallLeftHand (object sender, System.EventArgs args) {
		BallController.Show(_ballTrajectoryData.PassTrajectoryData.StartPosition);
		_isStartChallengeModeTimer = true;
		
		_lookAtBallDirection = true;
		BallController.DoOffensivePass();

        AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.VolleyBallPass, false, 1f);
	}
	
	void TeamController_OffensiveSetBallLeftHand (object sender, System.EventArgs args) {
		BallController.DoSet();
	}
	
	/// <summary>
	/// The hit freezes both teams and opens the control phase.
	/// </summary>
	void TeamController_OffensiveHitBallLeftHand (object sender, System.EventArgs args) {
		// Hit ball
		FreezeSimulation();
        AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.VolleyBalllHit, false, 1);
	}
	
	void TeamController_OffenseSimulationComplete (object sender, System.EventArgs args) {
        HumanPlayerIndicatorController.Show(DefensiveTeam.UserControlledPlayer.gameObject.transform.position);
	}
	
	void TeamController_DefenseSimulationComplete (object sender, System.EventArgs args) {
		CompleteSimulation();
	}

    /// <summary>
    /// Wraps using the inside array's length for both arrays: with three textures, index 2 moves to
    /// 0. Changing the shared material affects every renderer that uses it.
    /// </summary>
    private void OnCourtButtonSelected () {
        _courtTextureIndex += 1;
        if (_courtTextureIndex >= CourtInsideTextures.Length) {
            _courtTextureIndex = 0;
        }
        CourtInside.sharedMaterial.mainTexture = CourtInsideTextures[_courtTextureIndex];
        CourtOutside.sharedMaterial.mainTexture = CourtOutsideTextures[_courtTextureIndex];
    }

    /// <summary>
    /// Movement is accepted only during the control window; speed is normalizedDistance times 10 on
    /// both axes, so 0.5 gives 5.
    /// </summary>
    public void HandleInput (Vector2 inputXY, float normalizedDistance) {
		
		if (_canControlPlayer) {
			float speed = normalizedDistance * 10f;
			Vector2 speedXZ = new Vector2(speed, speed);
			DefensiveTeam.UserControlledPlayer.MovePlayerBy(inputXY, speedXZ);
		}
	}
}
