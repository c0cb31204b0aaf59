/*
 * Checks game rules by calling GameController and ScenarioController directly, partly through
 * reflection on private members. The rules covered are reception reach, scenario targets, attack
 * clearance over the net and the Double or Nothing cap. A bare PlayerAgent's state changes are
 * checked as well.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameRulesTests : GameTest
{
    [Fact]
    public void ReceptionReachShrinksWithDifficultyAndHardCountsOnlyBallsInFront()
    {
        EnterGame("Practice");
        RunUntil(() => RallyOn);
        var attack = new TrajectoryData { StartPosition = new Vector3(3, 3, 0), EndPosition = new Vector3(-6, 0, 0) };
        // The attack runs along z = 0. At x -4, 0.8 off the line is received on Easy but not
        // Medium, and 0.6 on Medium but not Hard.
        Assert.True(Receives(attack, DifficultyLevel.Easy, new Vector3(-4, 0, 0.8f), 90));
        Assert.False(Receives(attack, DifficultyLevel.Medium, new Vector3(-4, 0, 0.8f), 90));
        Assert.True(Receives(attack, DifficultyLevel.Medium, new Vector3(-4, 0, 0.6f), 90));
        Assert.False(Receives(attack, DifficultyLevel.Hard, new Vector3(-4, 0, 0.6f), 90));
        // At x -2.2 and 0.3 off the line, Hard refuses at yaw 90 but accepts at yaw -90.
        Assert.False(Receives(attack, DifficultyLevel.Hard, new Vector3(-2.2f, 0, 0.3f), 90));
        Assert.True(Receives(attack, DifficultyLevel.Hard, new Vector3(-2.2f, 0, 0.3f), -90));
        Assert.False(Receives(attack, DifficultyLevel.Easy, new Vector3(-1, 0, 0), 90), "too high there to be received");
    }

    /// <summary>
    /// Sets State's difficulty, places and turns the defensive user player, and invokes the private
    /// CheckUserCanReceiveBall for an attack. None of these changes is undone.
    /// </summary>
    static bool Receives(TrajectoryData hit, DifficultyLevel difficulty, Vector3 at, float facing)
    {
        State.CurrentDifficultyLevel = difficulty;
        Transform user = Game.DefensiveTeam.UserControlledPlayer.transform;
        user.position = at;
        user.rotation = Quaternion.Euler(0, facing, 0);
        MethodInfo check = typeof(GameController).GetMethod("CheckUserCanReceiveBall", BindingFlags.Instance | BindingFlags.NonPublic);
        return (bool)check.Invoke(Game, new object[] { hit, HitType.Attack });
    }

    [Fact]
    public void BallTargetLiesInTheChosenPositionsZoneAwayFromTheNet()
    {
        EnterGame("Practice");
        var scenarios = Live<ScenarioController>();
        foreach (PlayerPosition position in new[] { PlayerPosition.LeftFront, PlayerPosition.RightFront, PlayerPosition.LeftBack, PlayerPosition.MiddleBack, PlayerPosition.RightBack })
            foreach (ScenarioCode code in scenarios.GetScenarioListForPosition(position).Distinct())
            {
                // Each target's y must stay below 0.81. The pixel at the target, scaled to the
                // scenario texture, must match the position's colour within a summed RGB
                // difference of 0.3; for example, (0.5, 0.25) on a 256 by 128 map samples pixel
                // (128, 32).
                Vector2 target = scenarios.GenerateScenario(position, code).BallTargetPosition;
                Assert.True(target.y < 0.81f, code + " target at the net");
                var map = (Texture2D)Resources.Load("Scenario/" + new ScenarioData(code).ScenarioTextureCode);
                Color pixel = map.GetPixel((int)Math.Round(target.x * map.width), (int)Math.Round(target.y * map.height));
                Color wanted = Field<System.Collections.Generic.Dictionary<PlayerPosition, Color>>(scenarios, "_playerColorCodes")[position];
                Assert.True(Math.Abs(pixel.r - wanted.r) + Math.Abs(pixel.g - wanted.g) + Math.Abs(pixel.b - wanted.b) < 0.3f, code + " " + position);
            }
    }

    [Fact]
    public void EveryScenariosAttackClearsTheNet()
    {
        EnterGame("Practice");
        RunUntil(() => RallyOn);
        var trajectory = TrajectoryHelper.GetSharedTrajectoryHelper();
        foreach (ScenarioCode code in Enum.GetValues(typeof(ScenarioCode)))
        {
            Game.RestartSimulation();
            Game.StartSimulationForPlayer(PlayerPosition.LeftBack, Live<ScenarioController>().GenerateScenario(PlayerPosition.LeftBack, code), 0.3048f, 0.9f, 0.762f);
            TrajectoryData hit = Field<BallTrajectoryData>(Game, "_ballTrajectoryData").HitTrajectoryData;
            Vector3 previous = hit.StartPosition;
            // The hit is sampled every 0.01 of t. Where x passes from positive to zero or below,
            // the ball must be above 2.43.
            for (float t = 0.01f; t <= 1; t += 0.01f)
            {
                Vector3 point = hit.IsParabolic ? trajectory.GetPointOnTrajectoryAtTime(hit, t) : Vector3.Lerp(hit.StartPosition, hit.EndPosition, t);
                if (previous.x > 0 && point.x <= 0) Assert.True(point.y > 2.43f, code + " hits the net at " + point.y);
                previous = point;
            }
            Assert.True(hit.EndPosition.x < 0, code + " lands on the defence's side");
        }
    }

    [Fact]
    public void DoubleOrNothingStopsDoublingBeforeItOverflows()
    {
        EnterGame("DoubleOrNothing");
        RunUntil(() => RallyOn);
        // 1 << 30 is 1073741824, and one more doubling would pass int.MaxValue. The round instead
        // ends showing 1073741824 with the stored score at 0.
        State.DoubleOrNothingModeScore = 1 << 30;
        PlayRally(true);
        Run("wait 1");
        Assert.Equal("Your score on Double or Nothing is 1073741824", Live<GameMessageController>().MessageDescription.text);
        Assert.Equal(0, State.DoubleOrNothingModeScore);
    }

    [Fact]
    public void AgentActsOnTheWantedStateAndGoesBackToIdleWhenTheActionIsDone()
    {
        Engine.Reset();
        // A player is assembled by hand with its animation controller and Animator, and runs 0.2
        // seconds between steps.
        var go = new GameObject("Player");
        var player = go.AddComponent<PlayerController>();
        player.AnimationController = go.AddComponent<PlayerAnimationController>();
        player.AnimationController.PlayerAnimator = go.AddComponent<Animator>();
        var agent = go.AddComponent<PlayerAgent>();
        agent.PlayerController = player;
        agent.Init();
        Engine.Run(0.2f);
        agent.Move(Vector2.right, 1);
        Engine.Run(0.2f);
        Assert.Equal(PlayerState.WalkRight, agent.State);
        // Exercises PlayerState's equality against null on both sides.
        Assert.True(agent.State != null && (PlayerState)null == null && !((PlayerState)null != null));
        agent.Block();
        Engine.Run(0.2f);
        Assert.Equal(PlayerState.Block, agent.State);
        Engine.Run(1f);
        Assert.Equal(PlayerState.Idle, agent.State);
        // A Pass requested while paused still leaves the agent Idle after Resume.
        agent.Pause();
        agent.Pass();
        agent.Resume();
        Engine.Run(0.2f);
        Assert.Equal(PlayerState.Idle, agent.State);
        // In slow motion, an Idle-to-Hit animation sets the Animator speed to 0.25.
        player.AnimationController.EnterSlowMotion();
        player.AnimationController.Animate(PlayerState.Idle, PlayerState.Hit);
        Assert.Equal(0.25f, player.AnimationController.PlayerAnimator.speed);
        Assert.Empty(Engine.Errors);
    }
}
