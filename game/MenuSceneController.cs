/*
 * Coordinates the menu scene: it subscribes to every menu screen controller in Awake and moves the
 * player between screens as their events arrive. Play leads through simulation details,
 * difficulty, player position and simulation mode, and copies each choice into the shared
 * GameState. The final choice raises SceneDismissed to move to the game scene. Dismissing a screen
 * steps back one place in that chain, or returns to the main menu for any screen outside it. Start
 * sets up music, the court background and a default avatar value, and requests an experiment value
 * through an Android Java class.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Advertisements;
public class MenuSceneController : MonoBehaviour {

    ScreenAssetManager _assetManager;
    AppController _appController;
    /// <summary>
    /// Screen controllers assigned in the scene; Awake subscribes to them, so each must be set
    /// before the scene starts.
    /// </summary>
    public MainMenuController MainMenuController;
    public SettingsController SettingsController;
    public HelpController HelpController;
    public SimulationDetailsController SimulationDetailsController;
    public DifficultyLevelController DifficultyLevelController;
    public PlayerPositionPickerController PlayerPositionPickerController;
    public ThreeDviewController ThreeDviewController;
    public SimulationModeController SimulationModeController;
    public BannerMenuController BannerMenuController;
    public AvatarSettingsController AvatarSettingsController;
    public GameObject MenuSceneGreenCourtBgGameObject;
    public GameObject MenuSceneRedCourtBgGameObject;

    /// <summary>
    /// Raised once the player has picked every option, carrying the scenes to leave and to load.
    /// </summary>
    public event EventHandler<SceneNavigationEventArgs> SceneDismissed;

    void OnSceneDismissed(SceneNavigationEventArgs eventArgs)
    {
        if (SceneDismissed != null) {
            SceneDismissed(this, eventArgs);
        }
    }

    /// <summary>
    /// Opens the simulation mode screen and banner directly, outside the Play chain's events.
    /// </summary>
    public void ShowSimulationModeScreen()
    {               
        SimulationModeController.Show ();
        BannerMenuController.Show ();
    }

    public void ShowMainMenu()
    {       
        StartCoroutine (_ShowMainMenu ());
    }

    #region experiments
    public void SetExperimentData(string data){

        LogAgregator.Log("Recieved data from experiment: "+data);

        // The last decimal digit is the variant. 1 turns both prompt settings off, and every other
        // digit turns them on. 2 or 3 also store Avatar Value 1 or 2. For example, 42 gives
        // variant 2, so prompts are on and Avatar Value is 1. Convert.ToInt64 throws on text that
        // is not a whole number, and a negative value gives a negative remainder, which lands in
        // the prompts-on branch.
        long experimentValue = Convert.ToInt64(data);
        long variant = experimentValue%10;
        if(variant == 1)
        {
            PlayerPrefs.SetString("PromptsEnabled", "OFF");
            PlayerPrefs.SetString("PromptsEnabledInSettings", "OFF");
        }
        else
        {
            LogAgregator.Log("Prompts enabled from experiments");
            PlayerPrefs.SetString("PromptsEnabled", "ON");
            PlayerPrefs.SetString("PromptsEnabledInSettings", "ON");

        }

        if(variant == 2)
        {
            PlayerPrefs.SetInt("Avatar Value",1);
        }

        if(variant == 3)
        {
            PlayerPrefs.SetInt("Avatar Value",2);
        }
    }

    IEnumerator _ShowMainMenu()
    {
        MainMenuController.Show ();
        // MainMenuController.Show returns as soon as its coroutine starts, so this wait runs from
        // the start of the menu's own loading and delay, not from its end.
        yield return new WaitForSeconds (0.25f);
        AvatarSettingsController.UpdatePlayerDressColor();
        AvatarSettingsController.UpdatePlayerSkinColor(AppController.GetSharedInstance().GameSettings.AvatarSettings.SkinColor);
        ThreeDviewController.Show (ScreenItem.MainMenu);
        BannerMenuController.Show ();
    }

    void Awake()
    {
        _appController = AppController.GetSharedInstance();
        _assetManager = ScreenAssetManager.GetSharedInstance(); 
        _assetManager.LoadAllFonts ();
        // Subscribing in Awake means the handlers exist before any controller's Start could raise
        // an event. Settings, Help and every screen in the Play chain share HandleScreenDismissed
        // for back navigation.
        MainMenuController.MenuItemSelected += MainMenuController_MenuItemSelected;
        SettingsController.ScreenDismissed += HandleScreenDismissed;
        SettingsController.SettingsTabSelected += SettingsController_SettingsTabSelected;
        HelpController.ScreenDismissed += HandleScreenDismissed;
        SimulationDetailsController.ScreenDismissed += HandleScreenDismissed;        
        SimulationDetailsController.ContinueSelected += SimulationDetailsController_ContinueSelected;        
        DifficultyLevelController.ScreenDismissed += HandleScreenDismissed;
        DifficultyLevelController.DifficultyLevelSelected += DifficultyLevelController_DifficultyLevelSelected;
        PlayerPositionPickerController.ScreenDismissed += HandleScreenDismissed;
        PlayerPositionPickerController.PlayerPositionSelected += PlayerPositionPickerController_PlayerPositionSelected;
        SimulationModeController.ScreenDismissed += HandleScreenDismissed;        
        SimulationModeController.SimulationModeSelected += SimulationModeController_SimulationModeSelected;   

    }

    // Use this for initialization
    void Start () {
        float volume = AppController.GetSharedInstance().GameSettings.GeneralSettings.MusicVolume;
        AudioController.GetSharedInstance().SetMusicVolume(volume);
        AudioController.GetSharedInstance().PlayMusicAudioClip(AudioClipItem.MenuBackgroundMusic,true);



        // A default is written only when the key is missing, so a value stored earlier, such as
        // one set by an experiment, is kept.
        if(!PlayerPrefs.HasKey("Avatar Value"))
        {
            PlayerPrefs.SetInt("Avatar Value", 1);
        }

        StartCoroutine(ShowMenuBg());

        AndroidJavaClass bridgeJObj = new AndroidJavaClass("com.belvazo.Unity3dUtil");
        // Requests the experiment value named avatar_value for this tag container from the Java
        // side; nothing is returned to this call.
        bridgeJObj.CallStatic("GetExperimentLongValue", new object[] {TagManagerSettings.Instance.ContainerId, "avatar_value"});

    }


    IEnumerator ShowMenuBg()
    {
        // Court1 maps to the green background and every other court to red. The other background
        // is deactivated before loading, so only the selected court's background ends up active.
        CourtSettings selectedCourt = _appController.GameSettings.Court;
        if (selectedCourt == CourtSettings.Court1) {
            MenuSceneRedCourtBgGameObject.SetActive(false);
            yield return StartCoroutine (_assetManager.LoadAssetsForScreen (UIScreen.MenuSceneBgGreen));
            MenuSceneGreenCourtBgGameObject.SetActive(true);
        } else {
            MenuSceneGreenCourtBgGameObject.SetActive(false);
            yield return StartCoroutine (_assetManager.LoadAssetsForScreen (UIScreen.MenuSceneBgRed));
            MenuSceneRedCourtBgGameObject.SetActive(true);
        }      
    }

    void OnDestroy()
    {
        // Both sets are released because either may have been loaded by ShowMenuBg, which runs
        // again on every return to the main menu.
        _assetManager.UnLoadAssetsForScreen (UIScreen.MenuSceneBgGreen, false);        
        _assetManager.UnLoadAssetsForScreen (UIScreen.MenuSceneBgRed, false);        
    }

    void OnGUI ()
    {

    }

    void MainMenuController_MenuItemSelected (object sender, MenuItemSelectedEventArgs eventArgs)
    {
        // FeedBack only opens an external page, so the menu and 3D models stay in place; every
        // other item hides them before the next screen is shown.
        if (eventArgs.SelectedMenuItem != MainMenuItem.FeedBack) {
           MainMenuController.Hide();
           ThreeDviewController.HideAllModels ();
        }

        switch (eventArgs.SelectedMenuItem) {

        case MainMenuItem.Play:
           SimulationDetailsController.Show ();
           BannerMenuController.Show ();
           break;

        case MainMenuItem.Settings:
           SettingsController.Show ();
           BannerMenuController.Show ();
           break;

        case MainMenuItem.Help:
           HelpController.Show ();
           BannerMenuController.Show ();
           break;

       case MainMenuItem.FeedBack:
           Application.OpenURL ("http://www.belvazo.example/feedback.html");
           break;
        }
    }
    
    void HandleScreenDismissed (object sender, ScreenDismissedEventArgs eventArgs)
    {

        // Back navigation: a screen in the Play chain reopens the one before it; for example,
        // leaving PlayerPositionPicker reopens DifficultyLevel. Any other screen returns to the
        // main menu and reloads the background for the currently selected court.
        switch (eventArgs.ScreenItem) {
        case ScreenItem.DifficultyLevel:
            SimulationDetailsController.Show ();
            break;
        case ScreenItem.PlayerPositionPicker:
            DifficultyLevelController.Show ();
            break;
        case ScreenItem.SimulationMode:
            PlayerPositionPickerController.Show();
            break;
        default:
            ShowMainMenu ();
            StartCoroutine(ShowMenuBg());
            break;
        }
    }

    void SettingsController_SettingsTabSelected (object sender, SettingsTabSelectedEventArgs eventArgs)
    {
        // Lets the 3D view follow the settings tab the player switches to.
        ThreeDviewController.Show (eventArgs.SelectedSettingsTab);
    }

    void SimulationDetailsController_ContinueSelected (object sender, SimulationDetailsEventArgs eventArgs)
    {        
        // The details are stored in GameState before the difficulty screen opens.
        _appController.GameState.TrainingMode = eventArgs.TrainingMode;
        _appController.GameState.DefenseType = eventArgs.DefenseType;
        _appController.GameState.NoOfMiddleBlockers = eventArgs.NumberOfMiddleBlockers;
        DifficultyLevelController.Show ();
    }

    void DifficultyLevelController_DifficultyLevelSelected (object sender, DifficultyLevelSelectedEventAgrs eventArgs)
    {
        _appController.GameState.CurrentDifficultyLevel = eventArgs.SelectedDifficultyLevel;
        
        // The ad is requested with game pause, and its callback only logs the result. The position
        // picker is shown right away, without waiting for the ad to close.
        ShowOptions options = new ShowOptions();
        options.pause = true;
        options.resultCallback = delegate(UnityEngine.Advertisements.ShowResult result) {
            LogAgregator.Log(result.ToString());
            return;
        };
        UnityEngine.Advertisements.Advertisement.Show(null ,options);
        PlayerPositionPickerController.Show ();
    }

    void PlayerPositionPickerController_PlayerPositionSelected (object sender, PlayerPositionSelectedEventArgs eventArgs)
    {
        _appController.GameState.CurrentPlayerPosition = eventArgs.SelectedPlayerPosition;
        SimulationModeController.Show ();
    }

    void GetAndroidExperimentValue() {

    }
    
    void SimulationModeController_SimulationModeSelected (object sender, SimulationModeSelectedEventAgrs eventArgs)
    {
        // Last step of the Play chain: stores the mode, then asks the listener to move from the
        // menu scene to the game scene.
        _appController.GameState.CurrentSimulationMode = eventArgs.SelectedSimulationMode;
        SceneNavigationEventArgs sceneArgs = new SceneNavigationEventArgs ();
        sceneArgs.FromScene = Scene.MenuScene;
        sceneArgs.ToScene = Scene.GameScene;       
        OnSceneDismissed (sceneArgs);       
    }
    
    #endregion
    IEnumerator CoGetExperiment(){

        long experimentValue = 0;
        int variant = 0;


        while(variant != 1 && variant != 2 && variant != 3)
        {
            yield return new WaitForSeconds(0.2f);
            try
            {
                GTM_Singleton<TagManagerObject> tagManager = GTM_Singleton<TagManagerObject>.Instance;
                experimentValue = tagManager.GetLong("avatar_shown");
                variant = Convert.ToInt32(experimentValue%10);
            }
            catch(Exception e)
            {
                LogAgregator.Log(e.ToString());
            }


        }
        if(variant == 1)
        {
            PlayerPrefs.SetString("PromptsEnabled", "OFF");
            PlayerPrefs.SetString("PromptsEnabledInSettings", "OFF");
        }
        else
        {
            PlayerPrefs.SetString("PromptsEnabled", "ON");
            PlayerPrefs.SetString("PromptsEnabledInSettings", "ON");

        }

        if(variant == 2)
        {
            PlayerPrefs.SetInt("Avatar Value",1);
        }

        if(variant == 3)
        {
            PlayerPrefs.SetInt("Avatar Value",2);
        }
    }

}
