/*
 * Shows or hides a review popup. The review button records that the popup was shown, opens the
 * native rate prompt and then notifies the game scene controller; quitting only notifies it.
 */
using UnityEngine;

public class ReviewMenuController : MonoBehaviour {
	
    public GameObject reviewPopup;
    public GameSceneController gameSceneControllerDelegate;
    
    void Start () {
        reviewPopup.SetActive(false);
    }
    
    public void Show(bool isShow) {
        reviewPopup.SetActive(isShow);
    }
    
    public void OnReviewButton() {
        ReviewClicked();
        gameSceneControllerDelegate.ReviewPopup_OkButtonSelected();
    }
    
    void ReviewClicked() {
        GameSceneController.setReviewPopupShown();
        LogAgregator.Log("ReviewClicked and must be shown");
        NativeCodeUtil.ShowRateUsPopup();
    }

    public void OnQuit() {
        gameSceneControllerDelegate.ReviewPopup_OkButtonSelected();
    }

}
