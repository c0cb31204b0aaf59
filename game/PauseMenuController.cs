/*
 * Shows the pause menu after loading a shared asset set, and turns its four button presses into
 * resume, restart, settings and quit events. The button handlers forward only while _isActive is
 * true. That flag is set once the load finishes and the panel is visible, and Hide clears it, so
 * presses during loading or after hiding are dropped.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuController : MonoBehaviour {

	public event System.EventHandler<System.EventArgs> ResumeGameSelected;
	public event System.EventHandler<System.EventArgs> RestartGameSelected;
	public event System.EventHandler<System.EventArgs> SettingsSelected;
	public event System.EventHandler<System.EventArgs> QuitGameSelected;
    
    private ScreenAssetManager      _assetManager;

	public GameObject PauseMenuPanelGameObject;

	private bool 					_isActive;

	void Start() {
        
	}

	void OnDestroy() {
    }

	void Awake()
    {
        _assetManager = ScreenAssetManager.GetSharedInstance();
    }
    
	public void Show()
    {
        StartCoroutine(_Show());
    }

    IEnumerator _Show()
    {
        yield return StartCoroutine(_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet2, 1, false));
        PauseMenuPanelGameObject.SetActive (true);
        // The screen is logged to analytics only after the panel becomes visible.
        AnalyticsController.instance.LogScreen("pause_page");
        _isActive = true;
    }

	public void Hide() {
        _isActive = false;
        PauseMenuPanelGameObject.SetActive(false);
        // Releases the set that _Show loaded, passing the same flag.
        _assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet2, false);
    }
	
	public void ResumeButtonSelected() {
		if (_isActive) {
			OnResumeGameSelected();
		}
	}

	public void RestartButtonSelected() {
		if (_isActive) {
			OnRestartGameSelected();
		}
	}

	public void SettingsButtonSelected() {
		if (_isActive) {
			OnSettingsSelected();
		}
	}

	public void QuitButtonSelected() {
		if (_isActive) {
			OnQuitGameSelected();
		}
	}

	private void OnResumeGameSelected() {
		if(ResumeGameSelected != null) {
			ResumeGameSelected(this, System.EventArgs.Empty);
		}
	}

	private void OnRestartGameSelected() {
		if(RestartGameSelected != null) {
			RestartGameSelected(this, System.EventArgs.Empty);
		}
	}

	private void OnSettingsSelected() {
		if(SettingsSelected != null) {
			SettingsSelected(this, System.EventArgs.Empty);
		}
	}

	private void OnQuitGameSelected() {
		if(QuitGameSelected != null) {
			QuitGameSelected(this, System.EventArgs.Empty);
		}
	}
}
