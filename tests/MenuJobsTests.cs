using System.Linq;
using UnityEngine;
using Xunit;

public class MenuJobsTests : HostTest
{
    [Fact]
    public void StartReachesTheMenuWithItsMusicAndCourt()
    {
        Start();
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Empty(Engine.Errors);
        Assert.True(Logged("[stand-in] ads initialised"));
        Assert.True(Logged("[stand-in] analytics screen: main_menu_page"));
        AudioController audio = AudioController.GetSharedInstance();
        Assert.Same(audio.MenuBackgroundMusic, audio.MusicAudio.clip);
        Assert.True(audio.MusicAudio.isPlaying);
        audio.PlaySFXAudioClipWithDelay(AudioClipItem.ButtonSelection, false, 0.5f);
        audio.PlaySFXAudioClip(AudioClipItem.ChoosePosition, false);
        Run("wait 1");
        Assert.Contains(audio.SFXAudioSources, source => source.clip == audio.ButtonSelection && source.isPlaying);
        Assert.Equal(1f, Settings.GeneralSettings.MusicVolume);
        Assert.True(Live<MenuSceneController>().MenuSceneGreenCourtBgGameObject.activeSelf);
        Assert.True(Live<MainMenuController>().MainMenuPanelGameObject.activeSelf);
    }

    [Fact]
    public void MainMenuOpensItsScreensAndPages()
    {
        Start();
        Run("click MainMenuController FeedBackButtonSelected", "click MainMenuController AchivementsButtonSelected",
            "click MainMenuController LeaderboardsButtonSelected", "click MainMenuController PlayButtonSelected", "wait 1");
        Assert.True(Logged("[stand-in] URL opened: http://www.belvazo.example/feedback.html"));
        Assert.True(Logged("[stand-in] achievements shown"));
        Assert.True(Logged("[stand-in] leaderboards shown"));
        Assert.True(Live<SimulationDetailsController>().SimulationDetailsGameObject.activeSelf);
        Assert.False(Live<MainMenuController>().MainMenuPanelGameObject.activeSelf);
    }

    [Fact]
    public void TrainingSetUpChainGoesBackAndForthToTheGameScene()
    {
        Start();
        Run("click MainMenuController PlayButtonSelected", "wait 1", "click SimulationDetailsController ContinueButtonSelected", "wait 1",
            "click DifficultyLevelController CloseButtonSelected", "wait 1");
        Assert.True(Live<SimulationDetailsController>().SimulationDetailsGameObject.activeSelf);
        Run("click SimulationDetailsController ContinueButtonSelected", "wait 1", "click DifficultyLevelController HardButtonSelected", "wait 1");
        Assert.True(Logged("[stand-in] ad shown"));
        Assert.Equal(DifficultyLevel.Hard, State.CurrentDifficultyLevel);
        Run("click PlayerPositionPickerController DoneButtonSelected", "wait 1");
        Assert.True(Logged("[host] DoneButton can't be pressed: it is disabled"));
        Assert.True(Live<PlayerPositionPickerController>().PlayerPositionPanelGameObject.activeSelf);
        Run("click PlayerPositionPickerController PlayerPositionPicked LBPositionButton", "wait 1.5",
            "click PlayerPositionPickerController DoneButtonSelected", "wait 1",
            "click SimulationModeController CloseButtonSelected", "wait 1");
        Assert.True(Live<PlayerPositionPickerController>().PlayerPositionPanelGameObject.activeSelf);
        Run("click PlayerPositionPickerController PlayerPositionPicked LBPositionButton", "wait 1.5",
            "click PlayerPositionPickerController DoneButtonSelected", "wait 1",
            "click SimulationModeController ChallengeButtonSelected", "wait 0.1");
        Assert.Equal(PlayerPosition.LeftBack, State.CurrentPlayerPosition);
        Assert.Equal(SimulationMode.Challenge, State.CurrentSimulationMode);
        Assert.Equal("GameScene", Application.loadedLevelName);
    }

    [Fact]
    public void PaidPositionsStayLockedWhenThePurchaseIsUnpaidAndNothingIsRestored()
    {
        Start();
        Run("click MainMenuController PlayButtonSelected", "wait 1", "click SimulationDetailsController ContinueButtonSelected", "wait 1",
            "click DifficultyLevelController EasyButtonSelected", "wait 1",
            "click PlayerPositionPickerController PlayerPositionPicked LFPositionButton", "wait 1");
        var picker = Live<PlayerPositionPickerController>();
        Assert.True(Logged("answered unpaid"));
        Assert.True(picker.LFPositionLockBg.activeSelf);
        Assert.False(State.PlayerPositionPurchaseStatus.IsPurchased);
        Run("click PlayerPositionPickerController RestoreButtonSelected", "wait 1");
        Assert.Equal("RESTORE PURCHASES FAILED...", picker.MessageDescription.text);
        Assert.True(picker.MessageBoxGameObject.activeSelf);
        Run("click PlayerPositionPickerController OkButtonSelected");
        Assert.False(picker.MessageBoxGameObject.activeSelf);
        Assert.Empty(Engine.Errors);
        Restart();
        Assert.False(State.PlayerPositionPurchaseStatus.IsPurchased);
    }

    [Fact]
    public void GeneralSettingsApplyLiveAndAreSeenAfterARestart()
    {
        Start();
        Run("click MainMenuController SettingsButtonSelected", "wait 1",
            "set GeneralSettingsController.MusicVolumeSlider 0.3", "click GeneralSettingsController MusicVolumeChanged",
            "set GeneralSettingsController.SfxVolumeSlider 0.6", "click GeneralSettingsController SfxVolumeChanged",
            "click HintModeSelectorController NextButtonSelected", "click GeneralSettingsController ChangeHintMode",
            "click PromptsSwitch NextPrompt");
        AudioController audio = AudioController.GetSharedInstance();
        Assert.Equal(0.3f, audio.MusicAudio.volume);
        Assert.All(audio.SFXAudioSources, source => Assert.Equal(0.6f, source.volume));
        Assert.Equal("1.4 (5)", Live<GeneralSettingsController>().VersionString.text);
        Assert.Equal("OFF", PlayerPrefs.GetString("PromptsEnabled"));
        Run("click SettingsController CloseButtonSelected", "wait 1");
        Restart();
        Assert.Equal(0.3f, audio.MusicAudio.volume = AudioController.GetSharedInstance().MusicAudio.volume, 3);
        Run("click MainMenuController SettingsButtonSelected", "wait 1");
        var general = Live<GeneralSettingsController>();
        Assert.Equal(0.6f, general.SfxVolumeSlider.value, 3);
        Assert.Equal(GameHintsShowMode.Always, Settings.GeneralSettings.GameHintsShowMode);
        Assert.Equal("OFF", general.PromptsSwitch.SelectedOptionLabel.text);
        Run("click SettingsController CloseButtonSelected", "wait 1", "click MainMenuController PlayButtonSelected", "wait 1",
            "click SimulationDetailsController ContinueButtonSelected", "wait 1", "click DifficultyLevelController EasyButtonSelected", "wait 1",
            "click PlayerPositionPickerController PlayerPositionPicked LBPositionButton");
        Assert.Equal(0.6f, Field<AudioSource>(AudioController.GetSharedInstance(), "_referenceAudioSource").volume, 3);
    }

    [Fact]
    public void AvatarSettingsChangeThePreviewAndAreSaved()
    {
        Start();
        Run("click MainMenuController SettingsButtonSelected", "wait 1", "click SettingsController AvatarSettingsTabSelected", "wait 0.5");
        var preview = Live<ThreeDviewController>();
        Assert.True(preview.MaleAvatarModelGameObject.activeSelf);
        Color before = Live<AvatarSettingsController>().PlayerMaterialList[0].GetColor("_SkinColor");
        Run("click AvatarSelectorController NextButtonSelected", "click AvatarSettingsController ChangeAvatar");
        Assert.True(preview.FemaleAvatarModelGameObject.activeSelf);
        Assert.False(preview.MaleAvatarModelGameObject.activeSelf);
        Run("click FeetSelectorController PreviousButtonSelected", "click AvatarSettingsController ChangeHeightInFeet",
            "click InchSelectorController NextButtonSelected", "click AvatarSettingsController ChangeHeightInInch",
            "set AvatarSettingsController.SkinColorSlider 0.9", "click AvatarSettingsController ChangeSkinColor",
            "click SettingsController CloseButtonSelected", "wait 1");
        Assert.NotEqual(before, Live<AvatarSettingsController>().PlayerMaterialList[0].GetColor("_SkinColor"));
        Restart();
        Assert.Equal(Gender.Female, Settings.AvatarSettings.Gender);
        Assert.Equal(5f + 1f / 12f, Settings.AvatarSettings.Height, 3);
        Assert.Equal(0.9f, Settings.AvatarSettings.SkinColor, 3);
    }

    [Fact]
    public void TeamSettingsColourBothTeamsAndMoveTheCamera()
    {
        Start();
        Run("click MainMenuController SettingsButtonSelected", "wait 1", "click SettingsController TeamSettingsTabSelected", "wait 0.5",
            "click TeamSettingsController MyTeamMoreOptionsSelected", "wait 1");
        var team = Live<TeamSettingsController>();
        var preview = Live<ThreeDviewController>();
        Assert.True(team.MoreTeamSettingsGroupGameObject.activeSelf);
        Assert.True(preview.MyTeamModelsGameObject.activeSelf && preview.OpponentTeamModelsGameObject.activeSelf);
        Assert.Equal(preview.MyTeamCameraTween.to, preview.MyTeamCameraTween.transform.localPosition);
        Run("set TeamSettingsController.ShirtColorSlider 0.9", "click TeamSettingsController ChangeShirtColor",
            "click TeamSettingsController DoneButtonSelected", "wait 1");
        Assert.Equal(preview.MyTeamCameraTween.from, preview.MyTeamCameraTween.transform.localPosition);
        Vector3 shirt = PlayerShaderHelper.GetDressColorFromValue(0.9f);
        Assert.Equal(new Color(shirt.x, shirt.y, shirt.z), team.MyTeamModelsRendererList[0].material.GetColor("_ShirtColor"));
        Run("click TeamSettingsController OpponentTeamMoreOptionsSelected", "wait 1",
            "set TeamSettingsController.ShortsColorSlider 0.2", "click TeamSettingsController ChangeShortsColor",
            "click TeamSettingsController DoneButtonSelected", "wait 1");
        Restart();
        Assert.Equal(0.9f, Settings.MyTeamSettings.JerseyColor, 3);
        Assert.Equal(0.2f, Settings.OpponentTeamSettings.ShortsColor, 3);
    }

    [Fact]
    public void RedCourtIsTheMenuBackgroundAfterARestart()
    {
        Start();
        Run("click MainMenuController SettingsButtonSelected", "wait 1", "click SettingsController CourtSettingsTabSelected", "wait 1",
            "click CourtSettingsController SelectRedCourt", "wait 1");
        var menu = Live<MenuSceneController>();
        Assert.True(menu.MenuSceneRedCourtBgGameObject.activeSelf);
        Assert.False(menu.MenuSceneGreenCourtBgGameObject.activeSelf);
        Run("click SettingsController CloseButtonSelected", "wait 1");
        Restart();
        Assert.Equal(CourtSettings.Court2, Settings.Court);
        Assert.True(Live<MenuSceneController>().MenuSceneRedCourtBgGameObject.activeSelf);
    }

    [Fact]
    public void HelpPagesTurnBothWaysAndOpenTheirLinks()
    {
        Start();
        Run("click MainMenuController HelpButtonSelected", "wait 1", "click HelpController NextButtonSelected", "wait 1",
            "click HelpController NextButtonSelected", "wait 1", "click HelpController PreviousButtonSelected", "wait 1");
        var help = Live<HelpController>();
        Assert.True(help.PageList[1].activeSelf);
        Assert.False(help.PageList[2].activeSelf);
        Assert.True(help.PreviousButton.isEnabled);
        Run("click HelpController SkillsLinkselected", "click HelpController TrainingLinkselected", "click HelpController GreatDefenderLinkselected");
        Assert.Equal(3, Debug.Lines.Count(l => l.StartsWith("[stand-in] URL opened: http://www.teamusa.org/")));
        Run("click HelpController CloseButtonSelected", "wait 1");
        Assert.True(Live<MainMenuController>().MainMenuPanelGameObject.activeSelf);
    }
}
