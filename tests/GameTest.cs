using System;
using UnityEngine;

/// <summary>Starts the game, goes through the training set-up into the game scene and plays rallies.</summary>
public abstract class GameTest : HostTest
{
    protected void EnterGame(string mode, string difficulty = "Hard", string position = "LBPositionButton", bool prompts = false, Action atMenu = null)
    {
        Start();
        PlayerPrefs.SetString("PromptsEnabled", prompts ? "ON" : "OFF");
        if (atMenu != null) atMenu();
        Run("click MainMenuController PlayButtonSelected", "wait 1", "click SimulationDetailsController ContinueButtonSelected", "wait 1",
            "click DifficultyLevelController " + difficulty + "ButtonSelected", "wait 1",
            "click PlayerPositionPickerController PlayerPositionPicked " + position, "wait 1.5",
            "click PlayerPositionPickerController DoneButtonSelected", "wait 1",
            "click SimulationModeController " + mode + "ButtonSelected", "wait 0.5");
    }

    protected static GameController Game { get { return Live<GameController>(); } }
    protected static GameSceneController Scene { get { return Live<GameSceneController>(); } }
    protected static bool Controlling { get { return Field<bool>(Game, "_canControlPlayer"); } }
    protected static bool Hinting { get { return Field<bool>(Live<GameGestureController>(), "_isActive"); } }
    protected static bool RallyOn { get { return Field<bool>(Game, "_isDemoInProgress"); } }

    protected void RunUntil(Func<bool> done, float maxSeconds = 30)
    {
        for (float t = 0; t < maxSeconds && !done(); t += 0.1f) Run("wait 0.1");
        if (!done()) throw new TimeoutException("the game did not get there in " + maxSeconds + " s");
    }

    /// <summary>
    /// Runs to the freeze before the attack, taps the hints away, puts the user's player where the
    /// ball comes (receive) or three metres aside (a sure miss), and ends the rally.
    /// </summary>
    protected void PlayRally(bool receive)
    {
        RunUntil(() => Hinting || Controlling);
        if (Hinting) Run("tap");
        RunUntil(() => Controlling);
        StandWhereTheBallComes(receive ? 0 : 3);
        RunUntil(() => !RallyOn);
    }

    /// <summary>Puts the user's player, during the freeze, on the floor under the ideal receiving point, or that many metres aside towards the middle.</summary>
    protected static void StandWhereTheBallComes(float aside = 0)
    {
        Vector3 ideal = Field<BallPositionData>(Game, "_ballPositionData").IdealReceivingPosition;
        Game.DefensiveTeam.UserControlledPlayer.transform.position = new Vector3(ideal.x, 0, ideal.z > 0 ? ideal.z - aside : ideal.z + aside);
    }
}
