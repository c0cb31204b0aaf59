/*
 * Runs one game scene as a chain of event handlers wired up in Start, moving from countdown to
 * simulation, through an optional hint freeze, to evaluation, scoring, end-of-game dialogs, popups
 * and ads, and then either another simulation or a return to the menu. All handlers share the pass
 * counters, the Double or Nothing score held in the shared game state, and the flags for challenge
 * timer, evaluation mode and camera control. Some counters persist through PlayerPrefs and
 * PersistenceManager so they outlive the scene. Start must run before any handler, because it sets
 * the controller, game state and localization references the handlers use.
 */
using System;
using UnityEngine;
using TemplateEngines.Runtime;
using Behave.Runtime;
using UnityEngine.Advertisements;

// **********************************************
// CLASS GameSceneController (MonoBehaviour)
// **********************************************
public class GameSceneController : MonoBehaviour, InteractionControllerDelegate
{
    // *** PUBLIC VARIABLES
    
    // User Interface        
    public ReviewMenuController reviewController;
    /// <summary>
    /// Shown from the end-of-game message flow when the popup counter hits its purchase slot and
    /// the player position is not yet purchased.
    /// </summary>
    public PurchaseMenuController purchaseController;
    // Controllers

    public GameController GameController;
    public CountDownController CountDownController;
    public GameGestureController GameGestureController;
    public GameEvaluationController GameEvaluationController;
    public HUDController HUDController;
    public PauseMenuController PauseMenuController;
    public SettingsController SettingsController;
    public CameraController CameraController;

    public ThreeDviewController ThreeDviewController;
    public InteractionController InteractionController;

    public GameMessageController GameMessageController;
    public BannerMenuController BannerMenuController;
    public BottomController bottomController;
    public HelpController helpController;
    public SettingsController settingsController;
    
    // 3D Resources
    
    public Texture[] CourtPlayAreaTexture;
    /// <summary>
    /// Indexed in parallel with CourtPlayAreaTexture by the court setting minus one, so both arrays
    /// need an entry for every court value.
    /// </summary>
    public Texture[] CourtFloorTexture;
    /// <summary>
    /// Toggled against continueButtons by ShowPlayAgainButtons: when one set is active, the other
    /// is hidden.
    /// </summary>
    public GameObject[] playAgainButtons;
    public GameObject[] continueButtons;
    
    public Material CourtPlayAreaMat;
    public Material CourtFloorMat;

    /// <summary>
    /// Every entry is told to change its ad after each completed simulation.
    /// </summary>
    public AdController[] AdControllers;

    public GameObject NetGameObject;
    public GameObject NetPillerGameObject;

    /// <summary>
    /// Records who opened settingsController, so its dismiss handler knows whether to return to the
    /// pause menu or to the end-of-game message.
    /// </summary>
    public bool isFromPasueMenu = true;

    // *** PRIVATE VARIABLES
    
    private AppController _appController;
    /// <summary>
    /// Taken from AppController in Start, and holds the mode, difficulty, player position and the
    /// Double or Nothing score read and written below.
    /// </summary>
    private GameState _gameState;

    /// <summary>
    /// True only while the evaluation view is up; HandleInput moves the camera only when this is
    /// set.
    /// </summary>
    private bool _canControlCamera;

    /// <summary>
    /// Counts Practice simulations started since the last in-between ad; it is reset to zero once
    /// that ad finishes.
    /// </summary>
    private int _noOfSimulationsCompleted;

    /// <summary>
    /// Set by ResetGameScores after it logs the pass counts, and cleared when the first attempt
    /// after a reset completes, so OnSceneDismissed does not log the same counts twice.
    /// </summary>
    private bool _wasScoreReset;

    // Scoring Information
    private string _scoreText = string.Empty;
    /// <summary>
    /// Successes and attempts for the current round; both are cleared by ResetGameScores after
    /// being logged.
    /// </summary>
    private int _noOfSuccessfulPasses;
    private int _noOfPassAttempts;
    /// <summary>
    /// Streak of successful passes, saved to PlayerPrefs on every change so it carries over between
    /// scenes.
    /// </summary>
    private int _noOfConsecutivePasses;
    public int noOfConsecutivePasses
    {
        get
        {
            return _noOfConsecutivePasses;
        }
    }
    /// <summary>
    /// Result of the last simulation, kept so the evaluation HUD can be rebuilt after an ad closes.
    /// </summary>
    private bool _isUserReceivedBall;

    // Challenge Mode Timer
    private bool _isChallengeModeTimerActive;

    // Evaluation Information
    private bool _isEvaluationMode;

    // Localization
    private LocalizationHud _localizationHud;

    // Popups
    private static int timesPopupShown = 3;

    /// <summary>
    /// Raised only by OnSceneDismissed, which passes GameScene as the source and MenuScene as the
    /// target.
    /// </summary>
    public event EventHandler<SceneNavigationEventArgs> SceneDismissed;
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static GameSceneController instance { get; private set; }

    // ***********************
    // PUBLIC METHODS
    // ***********************
    #region = =  P U  B L I  C   M E T H O D S  = =

    private void Start()
    {
        // Wires up the scene before any handler runs: it loads the saved streak and the Double or
        // Nothing score, starts the challenge timer at once in Challenge mode, subscribes to each
        // controller's events, shows the countdown, and applies the court textures and net height.
        _localizationHud = new LocalizationHud();

        _appController = AppController.GetSharedInstance();
        instance = this;
        _gameState = _appController.GameState;

        _isEvaluationMode = false;
        _noOfSimulationsCompleted = 0;

        _noOfSuccessfulPasses = 0;
        _noOfPassAttempts = 0;

        // When no saved streak exists, the field keeps its default of zero.
        if (PlayerPrefs.HasKey("_noOfConsecutivePasses"))
        {
            _noOfConsecutivePasses = PlayerPrefs.GetInt("_noOfConsecutivePasses");
        }

        // Picks up a score saved by Save and Quit, so a Double or Nothing run resumes where it
        // stopped.
        _gameState.DoubleOrNothingModeScore = PersistenceManager.GetScoreData();

        _isChallengeModeTimerActive = false;
        // Because the flag is set here, the first StartSimulation does not start the timer a
        // second time.
        if (_appController.GameState.CurrentSimulationMode == SimulationMode.Challenge)
        {
            _isChallengeModeTimerActive = true;
            GameController.StartChallengeModeTimer();
        }

        CountDownController.CountDownFinished += CountDownController_CountDownFinished;

        GameGestureController.ShowHintsFinished += GameGestureController_ShowHintsFinished;

        GameEvaluationController.PlayAgainSelected += GameEvaluationController_PlayAgainSelected;
        GameEvaluationController.QuitToMenuSelected += GameEvaluationController_QuitToMenuSelected;
        GameEvaluationController.SaveAndQuitSelected += GameEvaluationController_SaveAndQuitSelected;

        HUDController.PauseButtonSelected += HUDController_PauseButtonSelected;
        HUDController.CameraModeChanged += HUDController_CameraModeChanged;

        PauseMenuController.ResumeGameSelected += PauseMenuController_ResumeGameSelected;
        PauseMenuController.RestartGameSelected += PauseMenuController_RestartGameSelected;
        PauseMenuController.SettingsSelected += PauseMenuController_SettingsSelected;
        PauseMenuController.QuitGameSelected += PauseMenuController_QuitGameSelected;

        SettingsController.SettingsTabSelected += SettingsController_SettingsTabSelected;

        GameController.SimulationWillEnterFreeze += GameController_SimulationWillEnterFreeze;
        GameController.SimulationCompleted += GameController_SimulationCompleted;

        GameController.ChallengeModeTimerCompleted += GameController_ChallengeModeTimerCompleted;

        GameMessageController.OkButtonSelected += GameMessageController_OkButtonSelected;
        bottomController.buttonClicked += BottomController_ButtonClicked;

        helpController.ScreenDismissed += helpController_ScreenDismissed;
        settingsController.ScreenDismissed += settingsController_ScreenDismissed;

        // Gameplay begins only when the countdown raises CountDownFinished.
        CountDownController.Show();
        SetCourt ();

        AudioController.GetSharedInstance().PlayMusicAudioClip(AudioClipItem.GameMusic, true);
    }    

    /// <summary>
    /// Help hid the end-of-game message, so closing it brings the banner and the message back.
    /// </summary>
    void helpController_ScreenDismissed(object sender, EventArgs eventArgs)
    {
        BannerMenuController.Show();
        GameMessageController.SetVisible(true);
        LogAgregator.Log("helpController_ScreenDismissed");
    }

    void settingsController_ScreenDismissed(object sender, EventArgs eventArgs)
    {
        // The pause-menu path re-applies the court, because the settings may have changed the
        // court or the avatar gender that sets the net height.
        if(isFromPasueMenu)
        {
            ThreeDviewController.HideAllModels();
            SetCourt();
            
            PauseMenuController.Show();
            GameMessageController.SetVisible(false);
        }
        else
        {
            BannerMenuController.Show();
            GameMessageController.SetVisible(true);
            PauseMenuController.Hide();
        }
    }
    /// <summary>
    /// Dispatches on the button's name string; any name not matched here is ignored.
    /// </summary>
    public void BottomController_ButtonClicked(object sender, ButtonNameEventArgs eventArgs)
    {
        if (eventArgs.ButtonName == "helpButton")
        {
            GameMessageController.SetVisible(false);
            helpController.Show();
            BannerMenuController.Show();
        }
        else if (eventArgs.ButtonName == "settingsButton")
        {
            GameMessageController.SetVisible(false);
            // Marks the settings screen as opened from the end-of-game message, so dismissing it
            // returns there and not to the pause menu.
            isFromPasueMenu = false;
            settingsController.Show();
            BannerMenuController.Show();
        }
        else if (eventArgs.ButtonName == "leaderboardUIButton")
        {
            Social.ShowLeaderboardUI();
        }
        else if (eventArgs.ButtonName == "achievementUIButton")
        {
            Social.ShowAchievementsUI();
        }
        else if (eventArgs.ButtonName == "feedbackButton")
        {
            Application.OpenURL("http://www.sportsgame.example/feedback.html");
        }     
        
    }

    private void ResetGameScores()
    {
        // Logs the round's pass counts before clearing them. Afterwards it reloads the saved
        // Double or Nothing score and stops tracking the challenge timer, so the next
        // StartSimulation restarts that timer.
        AnalyticsController.instance.LogNoPassesAttempted(_noOfPassAttempts, _noOfSuccessfulPasses);
        _noOfPassAttempts = 0;
        _noOfSuccessfulPasses = 0;

        _gameState.DoubleOrNothingModeScore = PersistenceManager.GetScoreData();

        _scoreText = string.Empty;

        _isChallengeModeTimerActive = false;
        // Puts the timer label back at its starting value, which this format prints as "02 : 00".
        HUDController.ChallengeModeTimerLabel.text = string.Format("{0:00} : {1:00}", 2, 0);
        // Tells OnSceneDismissed that these counts are already logged.
        _wasScoreReset = true;
    }
    /// <summary>
    /// Starts one simulation run. It logs the screen for the current mode, counts Practice runs for
    /// the ad cadence, and resets the pausable waits. It restarts the challenge timer on the first
    /// attempt after a reset, hands the player position to GameController, locks the camera, and
    /// lowers the music for gameplay.
    /// </summary>
    private void StartSimulation()
    {
        _isEvaluationMode = false;

       
        if(_gameState.CurrentSimulationMode == SimulationMode.Practice)
        {
            AnalyticsController.instance.LogScreen("practice_mode");
        }
        if (_gameState.CurrentSimulationMode == SimulationMode.BestOutOf10)
        {
            AnalyticsController.instance.LogScreen("best_out_of_10_mode");
        }

        if (_gameState.CurrentSimulationMode == SimulationMode.DoubleOrNothing)
        {
            AnalyticsController.instance.LogScreen("double_or_nothing_mode");
        }

        if (_gameState.CurrentSimulationMode == SimulationMode.Challenge)
        {
            AnalyticsController.instance.LogScreen("challenge_mode");
        }


        // The count includes the run now starting, so after the tenth Practice start the next Play
        // Again shows an ad first.
        if (_gameState.CurrentSimulationMode == SimulationMode.Practice) 
        {
            _noOfSimulationsCompleted++;
        }


        PausableWaitManager.Reset();

        // The timer restarts only when no attempt has been made yet and the timer is off; this is
        // the state ResetGameScores leaves behind in Challenge mode.
        if (_noOfPassAttempts == 0 && _gameState.CurrentSimulationMode == SimulationMode.Challenge && !_isChallengeModeTimerActive)
        {
            _isChallengeModeTimerActive = true;
            HUDController.ChallengeModeTimerLabel.text = string.Format("{0:00} : {1:00}", 2, 0);
            GameController.StartChallengeModeTimer();
        }

        GameController.StartSimulationForPlayer(AppController.GetSharedInstance().GameState.CurrentPlayerPosition);
        _canControlCamera = false;

        HUDController.EnterGameMode();
        float musicLevel = AppController.GetSharedInstance().GameSettings.GeneralSettings.MusicVolume;
        // Music is scaled down while the ball is in play and set back to the full setting when
        // evaluation begins.
        AudioController.GetSharedInstance().SetMusicVolume(musicLevel * BelvaZoCommon.kSimulationTimeMusicVolumeFactor);
    }
                
    /// <summary>
    /// Receives drag input from the interaction controller and moves the camera only while
    /// evaluation allows it.
    /// </summary>
    public void HandleInput(Vector2 inputXY, float NormalizedDistance)
    {
        if(_canControlCamera)
        {
            CameraController.SetCamera(inputXY);
        }
    }

    /// <summary>
    /// Each of the debug camera modes also turns off free camera control.
    /// </summary>
    public void EnterFixedPositionCameraModeForDebug()
    {
        CameraController.EnterFixedPositionMode();
        _canControlCamera = false;
    }

    public void EnterBallPositionCameraModeForDebug()
    {
        CameraController.EnterBallPositionMode();
        _canControlCamera = false;
    }

    public void EnterBallHeightCameraModeForDebug()
    {
        CameraController.EnterBallHeightMode();
        _canControlCamera = false;
    }

    #endregion


    // ***********************
    // EVENT HANDLERS
    // ***********************
    #region = =  E V E N T   H A N D L E R S  = =
            
    #region = =  E V E N T   H A N D L I N G  = =


    private void CountDownController_CountDownFinished(object sender, EventArgs eventArgs)
    {
        // Runs once the countdown ends: it hides the countdown, shows the game HUD, disables the
        // camera, builds the teams, and starts the first simulation.
        CountDownController.Hide();

        // Show the HUD in game play view mode
        HUDController.Show(HUDViewMode.Game);
        // Disable camera controls
        CameraController.Disable();


        // The teams must exist before StartSimulation hands the player position to GameController.
        GameController.InitializeTeams();            
        StartSimulation();
    }

    /// <summary>
    /// Decides whether to show gesture hints during the freeze. Hints show if the setting is
    /// Always, or if it is Once and they have not been seen. If no hints show, the simulation
    /// unfreezes after a delay; otherwise ShowHintsFinished unfreezes it.
    /// </summary>
    private void GameController_SimulationWillEnterFreeze (object sender, EventArgs eventArgs) 
    {
        bool showGameHints = false;            
        GeneralSettings generalSettings = AppController.GetSharedInstance().GameSettings.GeneralSettings;
        if(generalSettings.GameHintsShowMode == GameHintsShowMode.Always || (generalSettings.GameHintsShowMode == GameHintsShowMode.Once && !generalSettings.IsGameHintsShown))
        {
            showGameHints = true;
        }
                
        if(showGameHints)
        {
            GameGestureController.Show();
        }
        else
        {
            GameController.UnFreezeSimulationAfterDelay();
        }
    }

    /// <summary>
    /// Handles the end of every simulation: it updates the counters and the Double or Nothing
    /// score, builds the score text, and then either shows an end-of-game dialog or enters the
    /// evaluation view.
    /// </summary>
    private void GameController_SimulationCompleted (object sender, SimulationCompletedEventArgs eventArgs)
    {
        _isUserReceivedBall = eventArgs.UserReceivedBall;

        // Rotates the court ads after each pass.
        for(int i = 0 ; i < AdControllers.Length ; i++)
        {
            AdControllers[i].ChangeAd();
        }

        // Show ball trajectory    
        if(HUDController.IsBallTrajectoryEnabled)
        {
            VisualizationHelper.GetSharedVisualizationHelper().ShowBallTrajectory();
        }
        else
        {
            VisualizationHelper.GetSharedVisualizationHelper().HideBallTrajectory();
        }

            
        // Enter evaluation mode
        GameController.EnterEvaluationMode();
        _isEvaluationMode = true;

        // The first attempt after a reset starts a new round, so the reset mark is cleared and the
        // dismiss logging applies again.
        if (_noOfPassAttempts == 0)
        {
            _wasScoreReset = false;
        }
        
        _noOfPassAttempts++;
        bool needToShowResultMessage = false;
        if (_isUserReceivedBall) 
        {
            _noOfSuccessfulPasses++;
            _noOfConsecutivePasses++;
            PlayerPrefs.SetInt("_noOfConsecutivePasses", _noOfConsecutivePasses);

            // The Double or Nothing score is updated in every mode. It goes 0 to 1 on the first
            // success, then doubles: 1, 2, 4, 8 and so on.
            if(_gameState.DoubleOrNothingModeScore == 0)
            {
                _gameState.DoubleOrNothingModeScore = 1;
            }
            else
            {
                // In C#'s default unchecked arithmetic, doubling a score of 1073741824 wraps to a
                // negative int. In that case the score stays as it is and the result message is
                // flagged instead.
                if(_gameState.DoubleOrNothingModeScore * 2 < 0)
                {
                    needToShowResultMessage = true;
                }
                else
                {
                    _gameState.DoubleOrNothingModeScore = _gameState.DoubleOrNothingModeScore * 2;
                }
            }

            LeaderboardsController.instance.OnPassSuccess(_appController.GameState.CurrentSimulationMode, AppController.GetSharedInstance().GameState.CurrentDifficultyLevel);
            AchievementsController.instance.OnSuccessfulPass(new PassInfo(_gameState.CurrentDifficultyLevel, AppController.GetSharedInstance().GameState.CurrentPlayerPosition, GameController.currentScenario.HitType));
        } 
        else
        {
            // A miss clears both the Double or Nothing score and the streak.
            _gameState.DoubleOrNothingModeScore = 0;
            _noOfConsecutivePasses = 0;
            PlayerPrefs.SetInt("_noOfConsecutivePasses", _noOfConsecutivePasses);
        }
        


        if(_appController.GameState.CurrentSimulationMode == SimulationMode.DoubleOrNothing)
        {
            _scoreText = _localizationHud.GetHudString("score") + _gameState.DoubleOrNothingModeScore;

            if(needToShowResultMessage)
            {
                _scoreText = _localizationHud.GetHudString("congrats_for_score");
            }
        }     
        else
        {
            // Other modes show successes over attempts; for example, 7 successes in 9 attempts
            // gives the score string followed by "7/9".
            _scoreText = _localizationHud.GetHudString("score") + _noOfSuccessfulPasses + "/" + _noOfPassAttempts;
        }

        bool needToShowEndGameDialog = false;
        string endGameMessageHeader = string.Empty;
        string endGameMessageBody = string.Empty;

        // End simulation if best of 10 mode
        if(_appController.GameState.CurrentSimulationMode == SimulationMode.BestOutOf10)
        {                
            // The game ends on every tenth attempt. Attempts are cleared when the dialog's OK
            // leads to ResetGameScores, so each round counts from zero again.
            if(_noOfPassAttempts % 10 == 0)
            {
                needToShowEndGameDialog = true;
                endGameMessageHeader = _localizationHud.GetHudString("congratulations");
                endGameMessageBody = _localizationHud.GetHudString("score_on_ten") + "\n" + _noOfSuccessfulPasses + _localizationHud.GetHudString("successful_passes");
            }
        }
        // End simulation if challenge mode - timer is completed                 
        else if(_appController.GameState.CurrentSimulationMode == SimulationMode.Challenge && ! _isChallengeModeTimerActive)
        {
            // Reached when the challenge timer ran out during this simulation. The timer handler
            // shows nothing outside evaluation mode, so the dialog is shown here instead.
            needToShowEndGameDialog = true;
            endGameMessageHeader = _localizationHud.GetHudString("congratulations");
            endGameMessageBody = _localizationHud.GetHudString("score_on_time") + "\n" + _noOfSuccessfulPasses + _localizationHud.GetHudString("passes_against") + _noOfPassAttempts + _localizationHud.GetHudString("attempts");
        }
        else if(_appController.GameState.CurrentSimulationMode == SimulationMode.DoubleOrNothing && needToShowResultMessage)
        {
            // Only Hard shows the final score. Other levels get the congratulation text and a
            // suggestion to try another difficulty, and the score is then cleared in both cases.
            needToShowEndGameDialog = true;
            endGameMessageHeader = _localizationHud.GetHudString("congratulations");

            if(_gameState.CurrentDifficultyLevel == DifficultyLevel.Hard)
            {
                endGameMessageBody = _localizationHud.GetHudString("score_on_double") +_gameState.DoubleOrNothingModeScore;
            }
            else
            {
                endGameMessageBody = _localizationHud.GetHudString("congrats_for_score") + "\n" + _localizationHud.GetHudString("try_new_diff_level");
            }
            _gameState.DoubleOrNothingModeScore = 0;
        }

        // An ending dialog leaves the camera locked and the music lowered. Its OK button continues
        // through GameMessageController_OkButtonSelected.
        if(needToShowEndGameDialog)
        {
            LogAgregator.Log("Show Banners! BannerMenuController.Show();");
            BannerMenuController.Show();
            HUDController.ExitGameMode();
            GameMessageController.Show(endGameMessageHeader, endGameMessageBody,GetDefaultMessageEnding());
            
        }
        else
        {
            // Without a dialog, the player stays in evaluation: result HUD, score text, free
            // camera, and full music volume.
            HUDController.EnterEvaluationMode(_isUserReceivedBall);
            HUDController.SetScore(_scoreText);
            CameraController.Enable();            
            _canControlCamera = true;

            float musicLevel = AppController.GetSharedInstance().GameSettings.GeneralSettings.MusicVolume;
            AudioController.GetSharedInstance().SetMusicVolume(musicLevel);
        }
    }
    /// <summary>
    /// Reads a PlayerPrefs flag that defaults to 0, meaning not shown.
    /// </summary>
    public static bool isReviewPopupShown()
    {
        int reviewPopupShown = PlayerPrefs.GetInt("isReviewPopupShown", 0);
        if (reviewPopupShown == 0) return false;
        LogAgregator.Log("isReviewPopupShown : true");
        return true;
    }
    /// <summary>
    /// Stores the flag that isReviewPopupShown reads; once set, the review popup is no longer
    /// offered.
    /// </summary>
    public static void setReviewPopupShown()
    {
        PlayerPrefs.SetInt("isReviewPopupShown", 1);

    }

    /// <summary>
    /// The popup counter lives in PlayerPrefs and defaults to 0, so the cadence carries on across
    /// sessions.
    /// </summary>
    public static int getTimesPopupShown()
    {
        return PlayerPrefs.GetInt("timesPopupShown", 0);
    }

    public static void setTimesPopupShown(int popupsShown)
    {
        PlayerPrefs.SetInt("timesPopupShown", popupsShown);
    }



    /// <summary>
    /// Closing the review popup continues to the ad and score reset.
    /// </summary>
    public void ReviewPopup_OkButtonSelected()
    {
        reviewController.Show(false);
        ButtonClicked();
    }

    /// <summary>
    /// Re-reads the persisted counter without incrementing it. If the same count also falls on a
    /// review slot, the review popup comes next instead of the ad.
    /// </summary>
    public void PurchasePopup_OkButtonSelected()
    {
        timesPopupShown = getTimesPopupShown();
        purchaseController.Show(false);
        // Review slots are counts 4, 9, 14, and so on; at 9 the purchase and review slots both
        // match, so purchase shows first and review follows.
        bool show_review = (timesPopupShown % 5 == 4);
        if (show_review && !isReviewPopupShown())
        {
            reviewController.Show(true);
            return;
        }
        ButtonClicked();
    }

    /// <summary>
    /// Handles OK on any end-of-game message. It increments the persisted counter, then shows at
    /// most one of the purchase popup, the review popup, or the play-again buttons plus the ad.
    /// </summary>
    void GameMessageController_OkButtonSelected(object sender, EventArgs eventArgs)
    {
        BannerMenuController.Hide();

        timesPopupShown = getTimesPopupShown();
        timesPopupShown += 1;
        setTimesPopupShown(timesPopupShown);

        // Purchase slots are counts 1, 5, 9, 13, and so on; they are skipped once the player
        // position is purchased.
        bool show_purchase = (timesPopupShown % 4 == 1);
        PlayerPositionPurchaseStatus purchaseStatus = _appController.GameState.PlayerPositionPurchaseStatus;
        if (show_purchase && !purchaseStatus.IsPurchased)
        {
            LogAgregator.Log("Show purchaseController");
            purchaseController.Show(true);
            return;
        }

        bool show_review = (timesPopupShown % 5 == 4);
        if (show_review && !isReviewPopupShown())
        {
            LogAgregator.Log("Show reviewController");
            reviewController.Show(true);
            return;
        }

        // Only this path swaps in the play-again buttons; the popup paths go straight to
        // ButtonClicked when closed.
        ShowPlayAgainButtons(true);
        ButtonClicked();
    }

    /// <summary>
    /// Passing true shows the play-again buttons and hides the continue buttons; passing false does
    /// the reverse.
    /// </summary>
    private void ShowPlayAgainButtons(bool isShown)
    {
        foreach (GameObject button in continueButtons)
        {
            button.gameObject.SetActive(!isShown);
        }

        foreach (GameObject button in playAgainButtons)
        {
            button.gameObject.SetActive(isShown);
        }
    }

    /// <summary>
    /// Clears the round's scores and shows a Unity Ads ad with pausing turned on. The callback then
    /// decides what comes next.
    /// </summary>
    private void ButtonClicked()
    {
        ResetGameScores();

        ShowOptions options = new ShowOptions();
        options.pause = true;
        // Runs for any ad result. Double or Nothing returns to the menu, and other modes rebuild
        // the evaluation view from the stored result and score text.
        options.resultCallback = delegate (ShowResult result)
        {
            if (_appController.GameState.CurrentSimulationMode == SimulationMode.DoubleOrNothing)
            {
                OnSceneDismissed();
            }
            else
            {
                HUDController.EnterEvaluationMode(_isUserReceivedBall);
                HUDController.SetScore(_scoreText);
                CameraController.Enable();
                _canControlCamera = true;

                float musicLevel = AppController.GetSharedInstance().GameSettings.GeneralSettings.MusicVolume;
                AudioController.GetSharedInstance().SetMusicVolume(musicLevel);
            }
        };
        // A null placement leaves the choice of default placement to the ads library.
        Advertisement.Show(null, options);
    }


    /// <summary>
    /// Stops the challenge timer. If the player is already evaluating a pass, the final dialog
    /// shows right away. Otherwise it is left to SimulationCompleted, which checks the cleared
    /// flag.
    /// </summary>
    private void GameController_ChallengeModeTimerCompleted (object sender, EventArgs eventArgs)
    {
        GameController.StopChallengeModeTimer();
        _isChallengeModeTimerActive = false;
        
        if(_isEvaluationMode)
        { 
            string endGameMessageHeader = _localizationHud.GetHudString("congratulations");
            string endGameMessageBody = _localizationHud.GetHudString("score_on_time") + "\n" + _noOfSuccessfulPasses + _localizationHud.GetHudString("passes_against") +  _noOfPassAttempts + _localizationHud.GetHudString("attempts");

            HUDController.ExitEvaluationMode();
            BannerMenuController.Show();

            GameMessageController.Show(endGameMessageHeader, endGameMessageBody ,GetDefaultMessageEnding());
        }
    }

    /// <summary>
    /// Resumes the frozen simulation once the hints are done. It marks the hints as seen and saves
    /// this the first time only, which is what stops Once mode from showing them again.
    /// </summary>
    private void GameGestureController_ShowHintsFinished (object sender, EventArgs eventArgs)
    {
        GameGestureController.Hide();
        GameController.UnFreezeSimulationAfterDelay();

        // Saves only on the first completion, so settings are written to disk once.
        if(!AppController.GetSharedInstance().GameSettings.GeneralSettings.IsGameHintsShown)
        {
            AppController.GetSharedInstance().GameSettings.GeneralSettings.IsGameHintsShown = true;
            PersistenceManager.SaveGameSettings(AppController.GetSharedInstance().GameSettings);
        }
    }


    /// <summary>
    /// Leaves evaluation and starts the next simulation. In Practice, after ten or more runs, an ad
    /// plays first and its callback resets the run count and starts the simulation.
    /// </summary>
    private void GameEvaluationController_PlayAgainSelected (object sender, EventArgs eventArgs)
    {
        ShowPlayAgainButtons(false);

        VisualizationHelper.GetSharedVisualizationHelper().HideBallTrajectory();
        GameController.ExitEvaluationMode();

        
        if(_gameState.CurrentSimulationMode == SimulationMode.Practice && _noOfSimulationsCompleted >= 10)
        {
            ShowOptions options = new ShowOptions();
            options.pause = true;
            options.resultCallback = delegate (ShowResult result)
            {
                _noOfSimulationsCompleted = 0;
                StartSimulation();
            };
            Advertisement.Show(null, options);
        }
        else
        {
            StartSimulation();
        }
    }

    /// <summary>
    /// Leaves for the menu, logging the pass counts first unless they were already logged.
    /// </summary>
    private void GameEvaluationController_QuitToMenuSelected (object sender, EventArgs eventArgs) 
    {            
        OnSceneDismissed();
    }

    /// <summary>
    /// Saves the current Double or Nothing score so Start or ResetGameScores can restore it later.
    /// It then shows a final dialog built from that score.
    /// </summary>
    private void GameEvaluationController_SaveAndQuitSelected (object sender, EventArgs eventArgs) 
    {
        PersistenceManager.SaveScoreData(_gameState.DoubleOrNothingModeScore);

        string endGameMessageHeader = _localizationHud.GetHudString("congratulations");
        string endGameMessageBody = _localizationHud.GetHudString("score_on_double") + _gameState.DoubleOrNothingModeScore;
        HUDController.ExitEvaluationMode();
        BannerMenuController.Show();

        GameMessageController.Show(endGameMessageHeader, endGameMessageBody,GetDefaultMessageEnding());
    }


    /// <summary>
    /// Pauses the simulation and shows the pause menu. It deactivates the camera and interaction so
    /// touches do not reach the court behind the menu.
    /// </summary>
    private void HUDController_PauseButtonSelected (object sender, EventArgs eventArgs) 
    {
        GameController.PauseSimulation();
        PauseMenuController.Show();

        CameraController.IsActive = false;
        InteractionController.Disable();
    }

    /// <summary>
    /// Clears any gesture in progress before switching modes, so old drag data does not carry into
    /// the new camera mode.
    /// </summary>
    private void HUDController_CameraModeChanged(object sender, CameraModeSelectedEventArgs eventArgs)
    {
        InteractionController.ClearInteractionData();
        CameraController.SetCameraMode(eventArgs.SelectedCameraMode);
    }


    /// <summary>
    /// Clears stale interaction data before enabling input again. Touches made while paused then do
    /// not move anything once play resumes.
    /// </summary>
    private void PauseMenuController_ResumeGameSelected (object sender, EventArgs eventArgs)
    {
        InteractionController.ClearInteractionData();
        InteractionController.Enable();
        PauseMenuController.Hide();
        GameController.ResumeSimulation();
    }

    /// <summary>
    /// Restarts the simulation from the pause menu and treats it as a new round: the scores are
    /// logged and reset before a new simulation starts.
    /// </summary>
    private void PauseMenuController_RestartGameSelected (object sender, EventArgs eventArgs)
    {
        InteractionController.ClearInteractionData();
        InteractionController.Enable();
        PauseMenuController.Hide();
        GameController.RestartSimulation();
        HUDController.Show(HUDViewMode.Game);

        ResetGameScores();
        StartSimulation();
    }
    
    /// <summary>
    /// Marks the settings screen as opened from the pause menu, so dismissing it returns there.
    /// </summary>
    private void PauseMenuController_SettingsSelected (object sender, EventArgs eventArgs)
    {
        isFromPasueMenu = true;
        PauseMenuController.Hide();                
        SettingsController.Show();
    }
    
    /// <summary>
    /// Quitting from pause follows the same path as quitting from evaluation.
    /// </summary>
    private void PauseMenuController_QuitGameSelected (object sender, EventArgs eventArgs)
    {
        OnSceneDismissed();
    }

    /// <summary>
    /// Shows the 3D preview for the selected settings tab; the settings dismiss handler hides these
    /// models again.
    /// </summary>
    private void SettingsController_SettingsTabSelected (object sender, SettingsTabSelectedEventArgs eventArgs)
    {
        ThreeDviewController.Show(eventArgs.SelectedSettingsTab);
    }

    /// <summary>
    /// Applies the court and net setup: textures are chosen by the court setting, and the net's
    /// height is set by the avatar's gender.
    /// </summary>
    private void SetCourt()
    {
        // The court value is treated as one-based, so court 1 uses element 0 of each texture
        // array.
        int courtIndex = (int)AppController.GetSharedInstance().GameSettings.Court - 1;
        CourtPlayAreaMat.mainTexture = CourtPlayAreaTexture[courtIndex];
        CourtFloorMat.mainTexture = CourtFloorTexture[courtIndex];

        // For male avatars, the net and its posts are raised by the difference between the men's
        // and women's net heights. For any other gender they sit at their base position.
        if (AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male)
        {
            float pillerHeight = BelvaZoCommon.kNetHeightForMen - BelvaZoCommon.kNetHeightForWomen;
            NetGameObject.transform.localPosition = Vector3.up * pillerHeight;
            NetPillerGameObject.transform.localPosition = Vector3.up * pillerHeight;
        }
        else
        {
            NetGameObject.transform.localPosition = Vector3.zero;
            NetPillerGameObject.transform.localPosition = Vector3.zero;
        }
    }

    // ***********************
    // PRIVATE METHODS
    // ***********************


    private void OnSceneDismissed()
    {
        // With no subscriber, nothing is logged and the scene stays open.
        if(SceneDismissed != null)
        {
            // Skips logging when ResetGameScores has already logged this round and no attempt has
            // been made since.
            if (!_wasScoreReset)
            {
                AnalyticsController.instance.LogNoPassesAttempted(_noOfPassAttempts, _noOfSuccessfulPasses);
            }
            SceneNavigationEventArgs eventArgs = new SceneNavigationEventArgs();                    
            eventArgs.FromScene = Scene.GameScene;
            eventArgs.ToScene = Scene.MenuScene;
            eventArgs.Context = null;

            SceneDismissed(this, eventArgs);
        }
    }

    /// <summary>
    /// Handles a screen dismissal by item. For Settings it hides the models, re-applies the court,
    /// and returns to the pause menu; other items do nothing.
    /// </summary>
    private void HandleScreenDismissed(object sender, ScreenDismissedEventArgs eventArgs)
    {
        ScreenItem screenItem = eventArgs.ScreenItem;
        switch(screenItem)
        {
            case ScreenItem.Settings:
                ThreeDviewController.HideAllModels();
                SetCourt();
                PauseMenuController.Show();                
                break;
        }
    }

    /// <summary>
    /// Builds the footer shared by the end-of-game messages: difficulty, player position, and the
    /// current local date and time, one per line.
    /// </summary>
    private string GetDefaultMessageEnding()
    {
        return _localizationHud.GetHudString("difficulty") + _gameState.CurrentDifficultyLevel + "\n" +
               _localizationHud.GetHudString("position") + _gameState.CurrentPlayerPosition + "\n" + DateTime.Now;
    }

    #endregion

    #endregion
    
}
