/*
 * Message box that loads its screen assets before filling three labels and showing them. Hide
 * stops pending loads, hides the box and unloads the assets.
 */
using UnityEngine;
using System.Collections;

public class GameMessageController : MonoBehaviour {

    public event System.EventHandler<System.EventArgs> OkButtonSelected;

    public GameObject MessageBoxGameObject;
    public UILabel MessageTitle;
    public UILabel MessageDescription;
    public UILabel MessageAdditionalDescription;
    
    ScreenAssetManager _assetManager;

    bool _isActive;

	void Start () {
	}
    
	void OnDestroy () {
    }

    void Awake () {
        _assetManager = ScreenAssetManager.GetSharedInstance();
    }

    public void Show (string title, string message, string additionalMessage = "") {
        StartCoroutine(_Show(title, message, additionalMessage));
    }

    /// <summary>
    /// Assets load before the texts are set and the box is shown. Calling Show twice starts two
    /// loads; Hide stops them.
    /// </summary>
    IEnumerator _Show (string title, string message, string additionalMessage = "") {

        yield return StartCoroutine (_assetManager.LoadAssetsForScreen(UIScreen.MessageBox, 1));

        MessageTitle.text = title;
        MessageDescription.text = message;
        MessageAdditionalDescription.text = additionalMessage;

        MessageBoxGameObject.SetActive(true);

        _isActive = true;
    }

    public void Hide() {
        StopAllCoroutines();
        _isActive = false;
        MessageBoxGameObject.SetActive(false);

        _assetManager.UnLoadAssetsForScreen(UIScreen.MessageBox);
    }

    /// <summary>
    /// Does nothing unless a Show has completed; it hides before raising OkButtonSelected, so a
    /// handler can open a new message.
    /// </summary>
    public void OkSelected () {
		if (_isActive) {
			Hide();
			if (OkButtonSelected != null) {
				OkButtonSelected (this, System.EventArgs.Empty);
			}
		}
	}
	
	/// <summary>
	/// Toggles the box only, leaving _isActive and the loaded assets unchanged, so OkSelected still
	/// responds while it is hidden this way.
	/// </summary>
	public void SetVisible(bool isVisible) {
		MessageBoxGameObject.SetActive(isVisible);
	}
}
