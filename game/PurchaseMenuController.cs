/*
 * Shows or hides a purchase popup. The purchase button notifies the game scene controller, marks a
 * payment for a fixed product as in progress and asks the in-app purchase helper to buy it.
 * Quitting only notifies the controller.
 */
using UnityEngine;

public class PurchaseMenuController : MonoBehaviour {
	
    public GameObject purchasePopup;
    public GameSceneController gameSceneControllerDelegate;
    
    void Start () {
        purchasePopup.SetActive(false);
    }
    
    public void Show(bool isShow) {
        purchasePopup.SetActive(isShow);
    }
    
    public void OnPurchaseButton() {
        LogAgregator.Log("Show purchase button");
        gameSceneControllerDelegate.PurchasePopup_OkButtonSelected();
		Purchase();
    }
    
	private void Purchase()
	{
		string productId = "com.belvazo.belvazo.playerposition.unlockallpositions";

		// FindObjectOfType returns null when no InAppPurchaseHelper is active in the scene, so one
		// must exist before the purchase button works.
		InAppPurchaseHelper inAppPurchaseHelperInst = (InAppPurchaseHelper)FindObjectOfType(typeof(InAppPurchaseHelper));

		// The in-progress status is saved before the purchase request starts.
		PersistenceManager.SaveInAppPaymentStatus(new InAppPaymentStatusData{ProductIdentifier = productId, PaymentInProgress = true});
        inAppPurchaseHelperInst.PurchaseProductPack(productId);
	}

    public void OnQuit() {
        LogAgregator.Log("Close purchase popup!");
        gameSceneControllerDelegate.PurchasePopup_OkButtonSelected();
    }

}
