/*
 * Drives the game end to end through the GameTest base. Every test enters a mode with EnterGame
 * and advances it with Run command strings (click, set, swipe, tap, wait) and RunUntil conditions.
 * It then checks live components, private fields read with Field, and log lines. The prompt tests
 * share ShownPrompt, which finds the prompt popup that is up, and Answer, which dismisses it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameJobsTests : GameTest
{
    [Fact]
    public void RallyRunsFromCountdownToTheEvaluationView()
    {
        EnterGame("Practice", "Easy");
        Assert.Equal("GameScene", Application.loadedLevelName);
        // Once the hint shows, the countdown's balls are hidden. The twelve players stand split by
        // x = 0, offence on positive x and defence on negative x, and the ball is held higher than
        // 2.
        Assert.True(Live<CountDownController>().CountDownPanelGameObject.activeSelf);
        RunUntil(() => Hinting);
        Assert.All(Live<CountDownController>().Balls, ball => Assert.False(ball.activeSelf));
        Assert.Equal(12, Game.OffensiveTeam.Players.Count + Game.DefensiveTeam.Players.Count);
        Assert.All(Game.OffensiveTeam.Players.Values, p => Assert.True(p.transform.position.x > 0));
        Assert.All(Game.DefensiveTeam.Players.Values, p => Assert.True(p.transform.position.x < 0));
        Assert.True(Game.BallController.BallGameObject.transform.position.y > 2, "the ball is up at the attack");
        // The swipe is sent only after control is given, so it moves the defensive user-controlled
        // player, which must travel more than 0.3.
        Run("tap");
        RunUntil(() => Controlling);
        PlayerController user = Game.DefensiveTeam.UserControlledPlayer;
        Vector3 before = user.transform.position;
        Run("swipe 0 300");
        float moved = Vector3.Distance(before, user.transform.position);
        Assert.True(moved > 0.3f);
        // After StandWhereTheBallComes, the last player_passed_the_distance/ log line must end
        // within 1 of moved times 100. A 0.45 move allows 44 to 46. The HUD then reads one success
        // out of one.
        StandWhereTheBallComes();
        RunUntil(() => !RallyOn);
        Assert.InRange(long.Parse(Debug.Lines.Last(l => l.Contains("player_passed_the_distance/")).Split('/').Last()), moved * 100 - 1, moved * 100 + 1);
        Assert.Equal("SCORE : 1/1", Live<HUDController>().ScoreLabel.text);
        // The ghost appears exactly at the camera controller's GhostPosition.
        Assert.True(Game.MalePlayerGhost.gameObject.activeSelf);
        Assert.Equal(Live<CameraController>().GhostPosition, Game.MalePlayerGhost.transform.position);
        Run("click HUDController SelectCameraMode ZoomToggleButton");
        Assert.Equal(CameraMode.Zoom, Field<CameraMode>(Live<CameraController>(), "_cameraMode"));
        // Play again starts a rally within half a second and hides the ghost. PlayRally(false)
        // adds an attempt without a success, taking 1/1 to 1/2.
        Run("click GameEvaluationController PlayAgainButtonSeleced", "wait 0.5");
        Assert.True(RallyOn);
        Assert.False(Game.MalePlayerGhost.gameObject.activeSelf);
        PlayRally(false);
        Assert.Equal("SCORE : 1/2", Live<HUDController>().ScoreLabel.text);
        // Show is followed at once by Hide, and a timer is started. Six seconds later the HUD
        // panel and hint must still be hidden, and the timer's private _isActive must be false.
        HUDController hud = Live<HUDController>();
        hud.Show(HUDViewMode.Evaluation);
        hud.Hide();
        Live<GameGestureController>().Show();
        Live<GameGestureController>().Hide();
        hud.TimerController.StartTimer();
        Run("wait 6");
        Assert.False(hud.HUDPanelGameObject.activeSelf || Hinting, "a screen hidden while it loads stays hidden");
        Assert.False(Field<bool>(hud.TimerController, "_isActive"), "the timer stops at its end");
        Run("click GameEvaluationController QuitToMenuButtonSeleced", "wait 1");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BestOutOfTenEndsItsRoundWithTheResultAndTheUpsell()
    {
        EnterGame("BestOutOf10");
        // Only the first rally succeeds, and play again is clicked after the first nine, so the
        // tenth result ends the round.
        for (int i = 0; i < 10; i++)
        {
            PlayRally(i == 0);
            if (i < 9) Run("click GameEvaluationController PlayAgainButtonSeleced");
        }
        Run("wait 1");
        var message = Live<GameMessageController>();
        Assert.True(message.MessageBoxGameObject.activeSelf);
        // The message must quote the scene's private success counter, with ten attempts counted.
        Assert.Equal("Your score on Best out of 10 is\n" + Field<int>(Scene, "_noOfSuccessfulPasses") + " successful passes", message.MessageDescription.text);
        Assert.Equal(10, Field<int>(Scene, "_noOfPassAttempts"));
        Assert.True(Logged("[stand-in] analytics screen: best_out_of_10_mode"));
        // Confirming the result opens the purchase popup.
        Run("click GameMessageController OkSelected");
        Assert.True(Live<PurchaseMenuController>().purchasePopup.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DoubleOrNothingDoublesAndKeepsTheScoreAfterSaveAndQuit()
    {
        EnterGame("DoubleOrNothing");
        PlayRally(true);
        Run("click GameEvaluationController PlayAgainButtonSeleced");
        PlayRally(true);
        Assert.Equal("SCORE : 2", Live<HUDController>().ScoreLabel.text);
        // Save and quit reports 2, and the menu scene loads after OK and the purchase menu's
        // OnQuit. After Restart, State still holds 2.
        Run("click GameEvaluationController SaveAndQuitButtonSelected", "wait 1");
        Assert.Equal("Your score on Double or Nothing is 2", Live<GameMessageController>().MessageDescription.text);
        Run("click GameMessageController OkSelected", "click PurchaseMenuController OnQuit", "wait 1");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Restart();
        Assert.Equal(2, State.DoubleOrNothingModeScore);
    }

    [Fact]
    public void ChallengeEndsWhenItsTwoMinutesAreUp()
    {
        EnterGame("Challenge");
        var message = Live<GameMessageController>();
        // At most 30 failed rallies are played, and the loop stops once the message box is up.
        // Play again is clicked only while no message shows.
        for (int i = 0; i < 30 && !message.MessageBoxGameObject.activeSelf; i++)
        {
            PlayRally(false);
            Run("wait 0.5");
            if (!message.MessageBoxGameObject.activeSelf) Run("click GameEvaluationController PlayAgainButtonSeleced");
        }
        Assert.StartsWith("Your score on Timed Challenge is \n", message.MessageDescription.text);
        // The round's message comes only after more than 120 seconds of game time.
        Assert.True(Time.time > 120);
    }

    [Fact]
    public void ReviewPopupComesOnTheFourthResultAndOpensTheStoreDialog()
    {
        EnterGame("BestOutOf10");
        // With timesPopupShown preset to 3, the save-and-quit result is the fourth, and the review
        // popup opens after OK.
        PlayerPrefs.SetInt("timesPopupShown", 3);
        Run("click GameEvaluationController SaveAndQuitButtonSelected", "wait 1", "click GameMessageController OkSelected");
        var review = Live<ReviewMenuController>();
        Assert.True(review.reviewPopup.activeSelf);
        // The review button logs the rate-us dialog and closes the popup.
        Run("click ReviewMenuController OnReviewButton");
        Assert.True(Logged("[stand-in] rate-us dialog of the play_store"));
        Assert.False(review.reviewPopup.activeSelf);
    }

    [Fact]
    public void PromptsComeBeforeAndAfterAPracticeRallyUnlessSwitchedOff()
    {
        EnterGame("Practice", prompts: true);
        RunUntil(() => ShownPrompt != null);
        // The game stays paused until the prompt is answered. Another prompt must come within 5
        // seconds after the rally.
        Assert.True(Field<bool>(Game, "_isPaused"), "the rally waits for the answer");
        Answer(ShownPrompt);
        Assert.Null(ShownPrompt);
        PlayRally(false);
        RunUntil(() => ShownPrompt != null, 5);
        Answer(ShownPrompt);
        // Entered again after Engine.Reset without prompts, no prompt shows two seconds after a
        // rally.
        Engine.Reset();
        EnterGame("Practice");
        PlayRally(false);
        Run("wait 2");
        Assert.Null(ShownPrompt);
    }

    [Fact]
    public void APromptIsNeverTheSameAsTheOneBefore()
    {
        string prompt = "{\"Prompt Index\":#,\"Question Text\":\"Q\",\"Response Type\":\"Acknowledge\",\"Response Text\":\"N/A\",\"Feedback Style\":\"None\",\"Feedback is\":\"None\",\"Delivery Phase\":\"Both\",\"Positions\":\"All\"}";
        // Through atMenu, the Response pref is set to an array of this template with # as 8 and as
        // 9, plus an empty object.
        EnterGame("Practice", prompts: true, atMenu: () => PlayerPrefs.SetString("Response", "[" + prompt.Replace("#", "8") + "," + prompt.Replace("#", "9") + ",{}]"));
        var asked = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            RunUntil(() => ShownPrompt != null);
            asked.Add(ShownPrompt.CurrentPromptItem.index);
            Answer(ShownPrompt);
            if (i % 2 == 0) PlayRally(false); else Run("click GameEvaluationController PlayAgainButtonSeleced");
        }
        // Zip pairs each asked index with the next, so 8, 9, 8 passes and 8 followed by 8 fails.
        Assert.All(asked.Zip(asked.Skip(1)), pair => Assert.NotEqual(pair.First, pair.Second));
    }

    [Fact]
    public void BuiltInPromptEightJudgesItsRightOptionRight()
    {
        // PromptManager's private static _consistanceResponse is read by reflection and stored as
        // Response. Every item except index 8 is then removed from the manager's private list.
        string builtIn = (string)typeof(PromptManager).GetField("_consistanceResponse", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        EnterGame("Practice", prompts: true, atMenu: () => PlayerPrefs.SetString("Response", builtIn));
        Field<List<PromptItem>>(Live<PromptManager>(), "_promptItems").RemoveAll(p => p.index != 8);
        RunUntil(() => ShownPrompt != null);
        Run("click " + ShownPrompt.name + " OnAButtonPressed", "click " + ShownPrompt.name + " OnSubmitPressed");
        Assert.True(Logged("[stand-in] analytics event: special/prompts/multiple choice prompt answered correctly/0"));
    }

    /// <summary>
    /// The first PromptBasePopupController under the live PromptManager, or null if none is found.
    /// </summary>
    static PromptBasePopupController ShownPrompt
    {
        get { return Live<PromptManager>().GetComponentsInChildren<PromptBasePopupController>().FirstOrDefault(); }
    }

    /// <summary>Answers whichever popup is up, as its buttons would, and any feedback popup that follows.</summary>
    void Answer(PromptBasePopupController popup)
    {
        // A multiple-choice popup gets A, submit, then a second submit 1.5 seconds later. A text
        // popup gets "six hitters" written into its private _answer before OK. Any other popup
        // gets OK.
        if (popup is PromptMCPopupController) Run("click " + popup.name + " OnAButtonPressed", "click " + popup.name + " OnSubmitPressed", "wait 1.5", "click " + popup.name + " OnSubmitPressed");
        else if (popup is PromptTextPopupController) Run("set " + popup.name + "._answer six hitters", "click " + popup.name + " OkButtonPressed");
        else Run("click " + popup.name + " OnOkButtonPressed");
        Run("wait 0.2");
        // A popup named _popupAdditional, if present after 0.2 seconds, is acknowledged too.
        var additional = Live<PromptManager>().GetComponentsInChildren<PromptAcknowledgePopupController>().FirstOrDefault(p => p.name == "_popupAdditional");
        if (additional != null) Run("click _popupAdditional OnOkButtonPressed");
        Run("wait 1.2");
    }

    [Fact]
    public void PauseMenuAndBottomBarDoWhatTheySay()
    {
        EnterGame("Practice");
        Run("click HUDController PauseSelected");
        // Before the rally starts, the pause button is hidden, so the click is only logged as
        // refused.
        Assert.True(Logged("[host] PauseButtonGameObject can't be pressed: it is hidden"));
        RunUntil(() => RallyOn);
        Run("wait 1", "click HUDController PauseSelected", "wait 0.5");
        var pause = Live<PauseMenuController>();
        Assert.True(pause.PauseMenuPanelGameObject.activeSelf);
        // Pausing sets the game's private _isPaused. Resume clears it, and Restart starts a rally
        // again.
        Assert.True(Field<bool>(Game, "_isPaused"));
        Run("click PauseMenuController ResumeButtonSelected");
        Assert.False(Field<bool>(Game, "_isPaused"));
        Run("click HUDController PauseSelected", "wait 0.5", "click PauseMenuController RestartButtonSelected", "wait 0.5");
        Assert.True(RallyOn);
        Run("click HUDController PauseSelected", "wait 0.5", "click PauseMenuController SettingsButtonSelected", "wait 1");
        Assert.True(Scene.SettingsController.SettingsPanelGameObject.activeSelf);
        // The red court swaps in the second play-area and floor textures at once. Closing settings
        // stores Court2 and leaves the pause menu up.
        Run("click SettingsController CourtSettingsTabSelected", "wait 1", "click CourtSettingsController SelectRedCourt");
        Assert.Same(Scene.CourtPlayAreaTexture[1], Scene.CourtPlayAreaMat.mainTexture);
        Assert.Same(Scene.CourtFloorTexture[1], Scene.CourtFloorMat.mainTexture);
        Run("click SettingsController CloseButtonSelected", "wait 1");
        Assert.Equal(CourtSettings.Court2, Settings.Court);
        Assert.True(pause.PauseMenuPanelGameObject.activeSelf);
        Run("click BottomController OnHelpButtonClicked", "wait 1");
        Assert.True(Scene.helpController.HelpPanelGameObject.activeSelf);
        // The leaderboard, achievements and feedback buttons are checked only through their log
        // lines.
        Run("click BottomController OnLeaderboardButtonClicked", "click BottomController OnAchievementsButtonClicked", "click BottomController OnFeedbackButtonClicked");
        Assert.True(Logged("[stand-in] leaderboards shown") && Logged("[stand-in] achievements shown"));
        Assert.True(Logged("[stand-in] URL opened: http://www.sportsgame.example/feedback.html"));
        Run("click HelpController CloseButtonSelected", "wait 1", "click PauseMenuController QuitButtonSelected", "wait 1");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DebugToolsSimulateTheChosenPositionAndScenario()
    {
        EnterGame("Practice");
        PlayRally(false);
        var tools = Live<DebugTools>();
        Assert.False(tools.UI.activeSelf);
        // Pressing each next button once selects RightFront, Scenario007a and ThirdPerson.
        Run("click DebugTools OnUIButtonSelected", "click DebugTools OnPlayerPositionNextButtonSelected", "click DebugTools OnScenarioNextButtonSelected",
            "click DebugTools OnColorCodeNextButtonSelected", "click DebugTools OnCameraModeNextButtonSelected");
        Assert.Equal("RightFront", tools.SelectedPlayerPositionText.text);
        Assert.Equal("Scenario007a", tools.SelectedScenarioText.text);
        Assert.Equal("ThirdPerson", tools.CameraStateText.text);
        Run("click GameEvaluationController PlayAgainButtonSeleced", "wait 0.1");
        RunUntil(() => !RallyOn);
        // Simulate runs the chosen scenario with markers shown and the debug UI hidden. After the
        // rally the UI returns and the boundary marker goes.
        Run("click DebugTools OnSimulateButtonSelected", "wait 0.5");
        Assert.True(RallyOn);
        Assert.Equal(ScenarioCode.Scenario007a, Game.currentScenario.Code);
        Assert.True(tools.BallTargetPositionGameObject.activeSelf && tools.UserBoundaryMarkingGameObject.activeSelf);
        Assert.False(tools.UI.activeSelf);
        RunUntil(() => !RallyOn);
        Assert.True(tools.UI.activeSelf);
        Assert.False(tools.UserBoundaryMarkingGameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
