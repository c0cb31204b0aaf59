using UnityEngine;
using System.Collections;

public class GameGestureController : MonoBehaviour {

	public event System.EventHandler<System.EventArgs> ShowHintsFinished;

	public GameObject GameGesturePanelGameObject;

    ScreenAssetManager _assetManager;

	bool _isActive;
	
	void Awake () {
        _assetManager = ScreenAssetManager.GetSharedInstance();
	}

	// Use this for initialization
	void Start () {
		_isActive = false;
	}
	
	void OnDestroy () {
		
	}

	// Update is called once per frame
	void Update () {

		if (_isActive) {
			GetInput();
		}

	}
	
	/// <summary>
	/// Any left click or tap ends the hints, and it fires only once because _isActive is cleared
	/// first.
	/// </summary>
	void GetInput () {
		
		if (Input.GetMouseButtonDown(0)) {
			_isActive = false;
			OnShowHintsFinished();
		}
	}

	public void Show() {
        StartCoroutine(_Show());
    }

    /// <summary>
    /// Input is accepted only after the shared asset set has loaded, so a click during loading is
    /// ignored.
    /// </summary>
    IEnumerator _Show () {

        yield return StartCoroutine (_assetManager.LoadAssetsForScreen(UIScreen.CommonAssetSet2, 1));

        GameGesturePanelGameObject.SetActive(true);
        _isActive = true;
    }

	public void Hide() {
        // A Show still loading is stopped, so it can't bring the panel back after this.
        StopAllCoroutines();
        _isActive = false;
        GameGesturePanelGameObject.SetActive(false);

        // Unloads on every Hide, even when Show never finished loading.
        _assetManager.UnLoadAssetsForScreen(UIScreen.CommonAssetSet2);
    }

    void OnShowHintsFinished () {
		if (ShowHintsFinished != null) {
			ShowHintsFinished(this, System.EventArgs.Empty);
		}
	}
}
