/*
 * Shows the splash screen once its assets load, waits half a second, then raises SceneDismissed
 * asking to move from the splash scene to the menu scene. On destroy, the shared asset manager
 * unloads the splash assets.
 */
using System.Collections;
using UnityEngine;

public class SplashSceneController : MonoBehaviour
{
    public event System.EventHandler<SceneNavigationEventArgs> SceneDismissed;


    private void OnSceneDismissed(SceneNavigationEventArgs eventArgs)
    {
        if (SceneDismissed != null)
        {
            SceneDismissed(this, eventArgs);
        }
    }


    private ScreenAssetManager _assetManager;

    public GameObject SplashScreen;
    private void Start()
    {
        _assetManager = ScreenAssetManager.GetSharedInstance();
			PlayerPrefs.SetString ("version", "1.4 (5)");
        StartCoroutine(ShowSplash());
    }


    private IEnumerator ShowSplash()
    {
        // Yielding the nested coroutine holds ShowSplash until the splash screen's single atlas
        // has loaded, so the screen never appears before its assets.
        yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.Splash, numberOfAtlases: 1));
        SplashScreen.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SceneNavigationEventArgs eventArgs = new SceneNavigationEventArgs();
        eventArgs.FromScene = Scene.SplashScene;
        eventArgs.ToScene = Scene.MenuScene;
        OnSceneDismissed(eventArgs);
    }


    private void OnDestroy()
    {
        _assetManager.UnLoadAssetsForScreen(UIScreen.Splash);
    }

}
