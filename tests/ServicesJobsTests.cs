using System;
using System.IO;
using System.Linq;
using com.belvazo;
using com.belvazo.belvazo;
using I2.Loc;
using UnityEngine;
using Xunit;

public class ServicesJobsTests : HostTest
{
    [Fact]
    public void AchievementsAreLoadedAtStartAndAvatarAndTeamChangesUnlockTheirs()
    {
        Start();
        Assert.True(Logged("[stand-in] game services sign-in: local-player"));
        var achievements = Live<AchievementsController>().GetComponentsInChildren<Achievement>();
        Assert.Equal(85, achievements.Length);
        Assert.All(achievements, a => Assert.NotNull(Field<AchievementsController>(a, "_controller")));
        Run("click MainMenuController SettingsButtonSelected", "wait 1", "click SettingsController AvatarSettingsTabSelected", "wait 0.5",
            "click AvatarSelectorController NextButtonSelected", "click AvatarSettingsController ChangeAvatar",
            "click SettingsController TeamSettingsTabSelected", "wait 0.5", "click TeamSettingsController MyTeamMoreOptionsSelected", "wait 1",
            "set TeamSettingsController.ShirtColorSlider 0.9", "click TeamSettingsController ChangeShirtColor");
        Assert.True(Logged("[stand-in] achievement unlocked: ACHIEVEMENT_ID_VS_AVATAR_CHANGED"));
        Assert.True(Logged("[stand-in] achievement unlocked: ACHIEVEMENT_ID_VS_TEAM_COLOR_CHANGED"));
        Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_ID_VS_TEAM_COLOR_CHANGED"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnAchievementUnlockedOnTheServerLoadsWithItsFullCount()
    {
        Start();
        UnityPlayerNativeActivity.UnlockAchievement("ACHIEVEMENT_ID_VS_PASS_EASY_10");
        Restart();
        var achievement = Live<AchievementsController>().GetComponentsInChildren<Achievement>().Single(a => a.id == "ACHIEVEMENT_ID_VS_PASS_EASY_10");
        Assert.Equal(10, achievement.currentConditionCount);
        Run("click MainMenuController AchivementsButtonSelected");
        Assert.True(Logged("[stand-in] achievement ACHIEVEMENT_ID_VS_PASS_EASY_10: unlocked"));
        PlayerPrefs.SetInt("ACHIEVEMENT_ID_VS_PASS_HARD_10", 3);
        UnityPlayerNativeActivity.SignInFails = true;
        try { Restart(); }
        finally { UnityPlayerNativeActivity.SignInFails = false; }
        Assert.True(Logged("[stand-in] game services sign-in failed"));
        Assert.Equal(3, PlayerPrefs.GetInt("ACHIEVEMENT_ID_VS_PASS_HARD_10"));
        Assert.Equal(UnityPlayerNativeActivity.LocalUserId, PlayerPrefs.GetString("social_user_id"));
    }

    [Fact]
    public void BannersAreDownloadedCachedShownInTurnAndOpenTheSponsor()
    {
        Start();
        Assert.True(File.Exists(Path.Combine(Data, "103.png")));
        var cache = CasheManager.Instance();
        Assert.Equal(new[] { 101, 102, 103 }, CasheManager.ConvertStringToBannerList(cache.LoadCashedData()).Select(b => b.uid));
        Assert.Equal(new[] { 8, 6, 4 }, new[] { 101, 102, 103 }.Select(uid => cache.loadedTexture[uid].width));
        var banner = Live<BannerMenuController>();
        Assert.True(banner.BannersGameObject.activeSelf);
        int first = banner.currentUid;
        Assert.Same(cache.loadedTexture[first], banner.uiTexture.mainTexture);
        Run("click BannerMenuController NextButtonSelected");
        Assert.Equal(first == 101 ? 102 : 101, banner.currentUid);
        Run("click BannerMenuController PrevButtonSelected", "click BannerMenuController MenuButtonSelected");
        Assert.Equal(first, banner.currentUid);
        Assert.True(Logged("[stand-in] analytics event: special/bannerClick/" + first + "/0"));
        Assert.True(Logged("[stand-in] URL opened: " + (first == 101 ? "http://shoes.example/volley" : "http://netclub.example/")));
        Restart();
        Assert.True(Logged("Item Court Shoes is cashed."));
        Assert.Equal(3, CasheManager.Instance().loadedTexture.Count);
    }

    [Fact]
    public void PromptRowsAreStoredAndTheLanguageSwitchCycles()
    {
        Start();
        Assert.Equal(File.ReadAllText(Engine.ProjectPath("stubs/sheets/prompts.json")), PlayerPrefs.GetString("Response"));
        Assert.Equal("2016-03-04T10:00:00Z", PlayerPrefs.GetString("lastUpdateDate"));
        Assert.True(Logged("size: 7"));
        var language = Live<LocalizationController>();
        Assert.Equal("English", language.languageLabel.text);
        Run("click LocalizationController NextLanguage");
        Assert.Equal("German", LocalizationManager.CurrentLanguage);
        Run("click LocalizationController NextLanguage", "click LocalizationController PreviousLanguage");
        Assert.Equal("German", language.languageLabel.text);
        LocalizationManager.CurrentLanguage = "English";
    }

    [Fact]
    public void ScreensChoicesAndAPaidPurchaseReachAnalytics()
    {
        Start();
        Run("click MainMenuController PlayButtonSelected", "wait 1", "click SimulationDetailsController ContinueButtonSelected", "wait 1",
            "click DifficultyLevelController MediumButtonSelected", "wait 1");
        InAppBillingHelper.AnswersPaid = true;
        try { Run("click PlayerPositionPickerController PlayerPositionPicked LFPositionButton", "wait 1"); }
        finally { InAppBillingHelper.AnswersPaid = false; }
        Assert.Equal(1, Debug.Lines.Count(l => l == "OnInAppProductTransactionCompleted"));
        Assert.True(Logged("[stand-in] analytics screen: difficulty_level_page"));
        Assert.True(Logged("[stand-in] analytics event: special/difficulty_selected/Medium/0"));
        Assert.True(Logged("[stand-in] analytics transaction: local-order-"));
        Assert.True(Logged("[stand-in] analytics item: local-order-"));
        Assert.True(State.PlayerPositionPurchaseStatus.IsPurchased);
        Assert.Empty(Engine.Errors);
        Run("click PlayerPositionPickerController PlayerPositionPicked LFPositionButton", "wait 1.5",
            "click PlayerPositionPickerController DoneButtonSelected", "wait 1", "click SimulationModeController PracticeButtonSelected");
        Assert.True(Logged("[stand-in] analytics event: special/position_selected/LeftFront/0"));
        Assert.True(Logged("[stand-in] analytics event: special/prompts/"));
    }

    [Fact]
    public void ExperimentValueFromTheNativeSideSetsPromptsAndAvatar()
    {
        Console.SetIn(new StringReader(""));
        try { Program.Main(new[] { "--data", Data, "--seed", "1", "--experiment", "avatar_value=43" }); }
        finally { Unity3dUtil.ExperimentValues.Clear(); }
        Assert.True(Logged("Recieved data from experiment: 43"));
        Assert.Equal("ON", PlayerPrefs.GetString("PromptsEnabledInSettings"));
        Assert.Equal(2, PlayerPrefs.GetInt("Avatar Value"));
    }
}
