/// <summary>
/// UI screen identifiers valued from 1, with implicit values running up to PlayerPosition at 15; 16
/// is unused, the help pages take 17 to 27, and the menu backgrounds take 28 and 29.
/// </summary>
public enum UIScreen {
    Splash =1,
    CourtSettings,
    MainMenu,
    Settings,
    Help,
    HUD,
    PauseMenu,
    GameEvaluation,    
    MessageBox,
    GameLoading,
    SplashFade,
    CommonAssetSet1,    
    CommonAssetSet2,    
	BgExtention,
	PlayerPosition,
	HelpPage1 = 17,
	HelpPage2 = 18,
	HelpPage3 = 19,
	HelpPage4 = 20,
	HelpPage5 = 21,
	HelpPage6 = 22,
	HelpPage7 = 23,
	HelpPage8 = 24,
	HelpPage9 = 25,
	HelpPage10 = 26,
	HelpPage11 = 27,

	MenuSceneBgGreen = 28,
	MenuSceneBgRed
}
