/*
 * Acts as the persistent application root. On startup it loads saved settings, builds the shared
 * GameState, and prepares ads and in-app purchase callbacks. It then drives scene flow: each scene
 * controller raises SceneDismissed, and this class answers by loading the next scene. When that
 * scene finishes loading, OnLevelWasLoaded finds the new controller and subscribes to it again.
 * Purchase callbacks mark the position unlock as bought and persist it, and other components reach
 * the single instance through GetSharedInstance once Awake has run.
 */
using System;

using UnityEngine;
using UnityEngine.Advertisements;

using Object = UnityEngine.Object;

public class AppController : MonoBehaviour 
{
    private const string kUnityAdsGameIdForAndroid = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
    private const string kUnityAdsGameIdForiOS = "YOUR_UNITY_ADS_IOS_GAME_ID";

    SplashSceneController _splahSceneController = null;
    MenuSceneController _menuSceneController = null;
    GameSceneController _gameSceneController = null;
    GameState _gameState = null;
    GameSettings _gameSettings = null;

    static AppController _sharedInstance = null;

    Scene _currentScene;

    //In-App Purchase
    InAppPurchaseHelper _inAppPurchaseHelper = null;

    public PausableWaitManager PausableWaitManager;

    public GameState GameState  { get { return _gameState; } set { _gameState = value; } }
    public GameSettings GameSettings { get { return _gameSettings; } set { _gameSettings = value; } }
    public Scene CurrentScene { get { return _currentScene; } set { _currentScene = value; } }
    public static AppController GetSharedInstance() { return _sharedInstance; }
    
    // Use this for initialization	
    void Awake()
    {
        Object.DontDestroyOnLoad(this);
        _gameSettings = PersistenceManager.GetGameSettings();

        _gameState = new GameState();
        // A null saved status keeps the fresh default built by the GameState constructor, so the
        // purchase status is never left null.
        _gameState.PlayerPositionPurchaseStatus = PersistenceManager.GetPlayerPositionPurchaseStatus() ?? _gameState.PlayerPositionPurchaseStatus;
        _gameState.DoubleOrNothingModeScore = PersistenceManager.GetScoreData();

        // Set in Awake so that Start methods, which run after every Awake, can read GameSettings
        // through GetSharedInstance.
        _sharedInstance = this;

        // The PausableWaitManager field must be assigned in the inspector, or this call throws.
        this.PausableWaitManager.Init();
        Input.multiTouchEnabled = false;

        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize(kUnityAdsGameIdForAndroid, false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
    }

	// Use this for initialization
	void Start() 
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        _inAppPurchaseHelper = (InAppPurchaseHelper) FindObjectOfType(typeof(InAppPurchaseHelper));
        if (_inAppPurchaseHelper)
        {
            _inAppPurchaseHelper.AddInAppProductTransactionCompletedEventHandler(new InAppProductTransactionCompletedEventHandler(OnInAppProductTransactionCompleted));
            _inAppPurchaseHelper.AddAllPurchasesRestoredEventHandler(new AllPurchasesRestoredEventHandler(OnAllPurchasesRestored));
        }
        
        // The first scene must contain a SplashSceneController; if none is found, the subscription
        // on the next line throws.
        _splahSceneController = (SplashSceneController) FindObjectOfType(typeof(SplashSceneController));
        _splahSceneController.SceneDismissed += this.SceneDismissed;
        _currentScene = Scene.SplashScene;        
    }


    void OnLevelWasLoaded(int level)
    {
        
        // The loaded build index is cast straight to Scene, so the Scene enum values must match
        // the scenes' build order.
        switch ((Scene)level)
        {
		case Scene.MenuScene:
			_menuSceneController = (MenuSceneController)FindObjectOfType (typeof(MenuSceneController));
			_menuSceneController.SceneDismissed += this.SceneDismissed;
			// Returning from a practice run shows the main menu; any other mode goes back to the
			// simulation mode screen.
			if (_gameState.CurrentSimulationMode == SimulationMode.Practice) {
				_menuSceneController.ShowMainMenu ();
			} else {
		
				_menuSceneController.ShowSimulationModeScreen();
			}
			_currentScene = Scene.MenuScene;
			break;

		case Scene.GameScene:			
			_gameSceneController = (GameSceneController)FindObjectOfType (typeof(GameSceneController));
			_gameSceneController.SceneDismissed += this.SceneDismissed;
			_currentScene = Scene.GameScene;
            break;
        }
    }


    void SceneDismissed(object sender, SceneNavigationEventArgs eventArgs)
    {
        // Scenes are loaded by name, so these strings must match the scene names in the build
        // settings; the new scene's controller is hooked up later in OnLevelWasLoaded.
        switch(eventArgs.FromScene)
        {
            // Flick on the Splash Screen            
            case Scene.SplashScene:
                Application.LoadLevel("MenuScene");
                break;

            // Click on the Start Game Button or Challenge Button            
            case Scene.MenuScene:                
                Application.LoadLevel("GameScene");                
                break;

            // Click on the Main Menu Button in the Game Scene
            case Scene.GameScene:
                Application.LoadLevel("MenuScene");
                break;
        }
    }


    // Event Handlers

    protected void OnInAppProductTransactionCompleted(object sender, InAppTransactionEventArgs args)
    {

        if (args.Success)
        {
            Debug.Log("OnInAppProductTransactionCompleted");
            _gameState.PlayerPositionPurchaseStatus.IsPurchased = true;
            PersistenceManager.SavePlayerPositionPurchaseStatus(_gameState.PlayerPositionPurchaseStatus);

        }
    }

    void OnAllPurchasesRestored(object sender, AllPurchasesRestoredEventArgs args)
    {

        if (args.Success)
        {
            Debug.Log("OnAllPurchasesRestored");
            foreach (string product in args.RestoredProducts)
            {
                // Only this one product identifier unlocks positions, and other restored products
                // are ignored. The status is saved even when none match.
                if (product == "com.belvazo.belvazo.playerposition.unlockallpositions")
                {
                    _gameState.PlayerPositionPurchaseStatus.IsPurchased = true;
                }
            }
            
            PersistenceManager.SavePlayerPositionPurchaseStatus(_gameState.PlayerPositionPurchaseStatus);
            
        }
    }
}
