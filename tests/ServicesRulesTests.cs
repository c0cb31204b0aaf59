/*
 * Tests banner and service rules against a simulated engine and reads the results back from the
 * cache, PlayerPrefs and the debug log. The banner tests write banner rows as a JSON file into a
 * temporary directory, point the data connector at that file, run the engine briefly and then
 * inspect the cache. The service tests call Start and Run from HostTest to drive scene objects.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BannerRulesTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets its own directory name.
    /// </summary>
    readonly string _data = Path.Combine(Path.GetTempPath(), "banner-rules-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Resets the engine, then deletes the data directory and everything in it.
    /// </summary>
    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(_data)) Directory.Delete(_data, true);
    }

    /// <summary>
    /// Values are put into the JSON unescaped, so menu and usOnly must not contain quotes. Every
    /// row points at the same image file.
    /// </summary>
    static string Row(int uid, string menu, string usOnly)
    {
        return "{\"UID\":" + uid + ",\"Image URL\":\"file://" + Engine.ProjectPath("stubs/sheets/banner-101.png")
            + "\",\"Menu Display\":\"" + menu + "\",\"US only\":\"" + usOnly + "\"}";
    }

    /// <summary>The splash scene's banner objects, given these banner rows; returns the cache once the images are in.</summary>
    CasheManager Deliver(params string[] rows)
    {
        // Reset runs first, so a second call to Deliver in the same test starts with no objects
        // left over.
        Engine.Reset();
        Application.persistentDataPath = _data;
        Directory.CreateDirectory(_data);
        // The rows are joined into one JSON array; with no rows the file holds "[]".
        File.WriteAllText(Path.Combine(_data, "rows.json"), "[" + string.Join(",", rows) + "]");
        new GameObject("GeolocationObject").AddComponent<GeolocationObject>();
        var cache = new GameObject("CasheManager").AddComponent<CasheManager>();
        var manager = new GameObject("BannerManager").AddComponent<BannerManager>();
        manager.unityDataConnector = new GameObject("UnityDataConnector").AddComponent<UnityDataConnector>();
        manager.unityDataConnector.bannerSheetUrl = "file://" + Path.Combine(_data, "rows.json");
        Engine.FillSerializedFields(manager);
        // The test relies on half a second of engine time being enough for the rows and the image
        // to arrive.
        Engine.Run(0.5f);
        return cache;
    }

    [Fact]
    public void OnlyAnExactYShowsABannerInTheMenuAndUsOnlyOnesShowInTheUsBuild()
    {
        // Rows 2 and 3 use "y" and "yes". Row 4 is US-only, and its showing in the menu means the
        // build counts as US.
        CasheManager cache = Deliver(Row(1, "Y", "N"), Row(2, "y", "N"), Row(3, "yes", "N"), Row(4, "Y", "Y"));
        Assert.Equal(new[] { 1, 4 }, cache._cashedBannerInfoItems.Where(b => b.menuDisplay).Select(b => b.uid));
        // The saved cache, converted back, must equal the cache held in memory.
        Assert.Equal(cache._cashedBannerInfoItems, CasheManager.ConvertStringToBannerList(cache.LoadCashedData()));
        // Starting from 1, rows 2 and 3 are skipped because they are not menu banners, so the next
        // is 4.
        Assert.Equal(4, cache.GetNextUID(1, BannerLocation.DifficultyLevelPopup));
        // The private downloader list is read by reflection; it must be empty once delivery is
        // done.
        var downloaders = typeof(BannerManager).GetField("goDownloaders", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Empty((List<ImageDownloader>)downloaders.GetValue(UnityEngine.Object.FindObjectOfType(typeof(BannerManager))));
    }

    [Fact]
    public void NextAndPreviousWrapRoundTheMenuBannersAndAnUnknownOneGivesTheDefault()
    {
        // The menu banners are 1, 3 and 5; row 2 is hidden.
        CasheManager cache = Deliver(Row(1, "Y", "N"), Row(2, "N", "N"), Row(3, "Y", "N"), Row(5, "Y", "N"));
        Assert.Equal(1, cache.GetNextUID(5, BannerLocation.DifficultyLevelPopup, 1));
        Assert.Equal(5, cache.GetNextUID(1, BannerLocation.DifficultyLevelPopup, -1));
        Assert.Equal(1, cache.GetNextUID(3, BannerLocation.DifficultyLevelPopup, -1));
        // Uid 2 is not a menu banner, so the lookup gives the default 0.
        Assert.Equal(0, cache.GetNextUID(2, BannerLocation.DifficultyLevelPopup, 1));
    }
}

public class ServicesRulesTests : HostTest
{
    [Fact]
    public void OnlyTheExperimentValuesLastDigitCounts()
    {
        Start();
        // A value ending in 1 turns prompts OFF and sets the avatar to 1.
        Run("click MenuSceneController SetExperimentData 31");
        Assert.Equal("OFF", PlayerPrefs.GetString("PromptsEnabled"));
        Assert.Equal(1, PlayerPrefs.GetInt("Avatar Value"));
        PlayerPrefs.SetInt("Avatar Value", 2);
        // After the avatar is set to 2 by hand, the value 32 brings it back to 1.
        Run("click MenuSceneController SetExperimentData 32");
        Assert.Equal(1, PlayerPrefs.GetInt("Avatar Value"));
    }

    [Fact]
    public void PromptAchievementsCountAnswersRightAnswersAndCharacters()
    {
        Start();
        // Answer 0 is wrong with 100 characters; answers 1 to 9 are right with none. That gives 10
        // answers, 9 right and 100 characters.
        for (int i = 0; i < 10; i++) AchievementsController.instance.OnPromptAnswered(new PromptInfo(i > 0, i == 0 ? 100 : 0));
        Assert.Contains("[stand-in] achievement unlocked: ACHIEVEMENT_ID_VS_ANSWER_10", Debug.Lines);
        Assert.DoesNotContain("[stand-in] achievement unlocked: ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_10", Debug.Lines);
        Assert.Equal(9, PlayerPrefs.GetInt("ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_10"));
        Assert.Contains("[stand-in] achievement unlocked: ACHIEVEMENT_ID_VS_ENTER_TEXT_100", Debug.Lines);
        Assert.Equal(100, PlayerPrefs.GetInt("ACHIEVEMENT_ID_VS_ENTER_TEXT_250"));
    }

    [Fact]
    public void TheFirstPromptsEnabledRowOfThePromptSheetSetsBothSwitches()
    {
        Application.persistentDataPath = Data;
        var downloader = new GameObject("LocalizationDownloader").AddComponent<LocalizationDownloader>();
        // The first row says No and the second Yes; both switches end up OFF, so the first row
        // wins.
        downloader.DoSomethingWithTheData(LitJson.JsonMapper.ToObject<LitJson.JsonData[]>("[{\"Prompts Enabled\":\"No\"},{\"Prompts Enabled\":\"Yes\"}]"));
        Assert.Equal("OFF", PlayerPrefs.GetString("PromptsEnabled"));
        Assert.Equal("OFF", PlayerPrefs.GetString("PromptsEnabledInSettings"));
    }

    [Fact]
    public void HudStringsFollowTheSystemLanguage()
    {
        // The culture is restored in finally so that later tests on this thread are not affected.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Assert.Equal("Glückwunsch!!", new LocalizationHud().GetHudString(LocalizationHudKeys.congratulations));
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Assert.Equal("Congratulations!!", LocalizationHud.instance.GetHudString(LocalizationHudKeys.congratulations));
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }
}
