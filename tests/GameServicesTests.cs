using System.Linq;
using System.Reflection;
using com.belvazo.belvazo;
using UnityEngine;
using Xunit;

/// <summary>Achievements, leaderboards and banners of the game scene.</summary>
public class GameServicesTests : GameTest
{
    const string BestOf10Board = "YOUR_BEST_OF_10_LEADERBOARD_ID", ChallengeBoard = "YOUR_TIMED_CHALLENGE_LEADERBOARD_ID";

    /// <summary>The leaderboards' cache of a fresh launch.</summary>
    public GameServicesTests()
    {
        FreshBoardsCache();
    }

    /// <summary>
    /// Clearing the static _instance makes the next instance call build a new controller, as on a
    /// fresh launch.
    /// </summary>
    static void FreshBoardsCache() { typeof(LeaderboardsController).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null); }

    [Fact]
    public void APassReportsItsAchievementsAndTheFifthInARowUnlocksOne()
    {
        // Four earlier passes in a row mean this pass is the fifth, which unlocks IN_ROW_5.
        EnterGame("Practice", "Medium", atMenu: () => PlayerPrefs.SetInt("_noOfConsecutivePasses", 4));
        PlayRally(true);
        HitType hit = Game.currentScenario.HitType;
        string hitKind = hit == HitType.Attack ? "HITS" : hit == HitType.RollShot ? "ROLLS" : "TIPS";
        // MEDUIM is spelled as in the game's achievement IDs.
        foreach (string id in new[] { "EASY_10", "MEDUIM_10", "LB_10", hitKind + "_10" })
        {
            Assert.True(Logged("NativeCodeUtil ReportAchievementScore achievementID: ACHIEVEMENT_ID_VS_PASS_" + id + " progress: 10"), id);
            Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_ID_VS_PASS_" + id));
        }
        // A Medium game must not report the Hard achievement.
        Assert.False(Logged("should report progress now :ACHIEVEMENT_ID_VS_PASS_HARD_10"));
        Assert.True(Logged("[stand-in] achievement unlocked: ACHIEVEMENT_ID_VS_PASS_IN_ROW_5"));
        Assert.Equal(5, PlayerPrefs.GetInt("ACHIEVEMENT_ID_VS_PASS_IN_ROW_5"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TwoHardPassesInBestOutOfTenPutFortyOnItsBoardAndTheNextLaunchAddsToIt()
    {
        EnterGame("BestOutOf10", "Hard");
        PlayRally(true);
        Run("click GameEvaluationController PlayAgainButtonSeleced");
        PlayRally(true);
        // Each Hard pass is worth 20 on the board, so two give 40.
        Assert.True(Logged("[stand-in] score reported: 40 to " + BestOf10Board));
        Assert.Equal(new[] { BestOf10Board }, UnityPlayerNativeActivity.Scores.Keys);
        Assert.Equal(40, UnityPlayerNativeActivity.Scores[BestOf10Board]);
        FreshBoardsCache();
        Restart();
        LeaderboardsController.instance.OnPassSuccess(SimulationMode.BestOutOf10, DifficultyLevel.Hard);
        Run("wait 0.1", "click MainMenuController LeaderboardsButtonSelected");
        // After a relaunch, the next Hard pass adds 20 to the board's 40, giving 60.
        Assert.True(Logged("[stand-in] score reported: 60 to " + BestOf10Board));
        Assert.True(Logged("[stand-in] leaderboard " + BestOf10Board + ": 60"));
    }

    [Fact]
    public void PassPointsGoOnTopOfTheBoardsScoreByDifficultyAndPracticeHasNoBoard()
    {
        Start();
        // The board starts at 40. Two Easy passes at 10 each make 60, Medium adds 15 for 75, and
        // Hard adds 20 for 95.
        UnityPlayerNativeActivity.Scores[ChallengeBoard] = 40;
        LeaderboardsController boards = LeaderboardsController.instance;
        boards.OnPassSuccess(SimulationMode.Challenge, DifficultyLevel.Easy);
        boards.OnPassSuccess(SimulationMode.Challenge, DifficultyLevel.Easy);
        Run("wait 0.1");
        Assert.Equal(60, UnityPlayerNativeActivity.Scores[ChallengeBoard]);
        boards.OnPassSuccess(SimulationMode.Challenge, DifficultyLevel.Medium);
        Assert.Equal(75, UnityPlayerNativeActivity.Scores[ChallengeBoard]);
        boards.OnPassSuccess(SimulationMode.Challenge, DifficultyLevel.Hard);
        Assert.Equal(95, UnityPlayerNativeActivity.Scores[ChallengeBoard]);
        boards.OnPassSuccess(SimulationMode.Practice, DifficultyLevel.Hard);
        Run("wait 0.1");
        // Practice has no board, so the Challenge board stays the only entry.
        Assert.Single(UnityPlayerNativeActivity.Scores);
    }

    [Fact]
    public void ArenaBoardsTurnEachRallyAndTheResultDialogShowsABannerThatOpensItsSponsor()
    {
        EnterGame("DoubleOrNothing");
        CasheManager cache = CasheManager.Instance();
        // Textures 101 and 103 are the arena board images.
        Texture[] arena = { cache.loadedTexture[101], cache.loadedTexture[103] };
        Renderer[] boards = Live<AdController>().AdSlots;
        Texture[] before = boards.Select(b => b.material.mainTexture).ToArray();
        Assert.All(before, t => Assert.Contains(t, arena));
        PlayRally(false);
        Run("wait 0.5");
        // After a rally, each board shows the other arena texture.
        for (int i = 0; i < boards.Length; i++) Assert.Same(before[i] == arena[0] ? arena[1] : arena[0], boards[i].material.mainTexture);
        Run("click GameEvaluationController SaveAndQuitButtonSelected", "wait 1");
        BannerMenuController banner = Scene.BannerMenuController;
        Assert.True(banner.BannersGameObject.activeSelf);
        Assert.Contains(banner.currentUid, new[] { 101, 102 });
        Assert.Same(cache.loadedTexture[banner.currentUid], banner.uiTexture.mainTexture);
        Run("click BannerMenuController MenuButtonSelected");
        // The URL opened follows the banner shown, 101 or 102.
        Assert.True(Logged("[stand-in] URL opened: " + (banner.currentUid == 101 ? "http://shoes.example/volley" : "http://netclub.example/")));
        Assert.Empty(Engine.Errors);
    }
}
