// Stand-in for the store's billing service, reached through the game's Java class
// com.belvazo.belvazo.InAppBillingHelper. There is no store here: every purchase is answered
// unpaid and every restore with no products, by UnitySendMessage to the object holding
// InAppPurchaseHelper. Only a test's own setting of AnswersPaid makes purchases answer paid.
using System;
using com.unity3d.player;
using UnityEngine;

namespace com.belvazo.belvazo
{
    public class InAppBillingHelper
    {
        const string Receiver = "InAppPurchaseHelper";
        /// <summary>For a test only: purchases are answered paid while this is set.</summary>
        public static bool AnswersPaid;
        static int _orders;

        public void registerInAppTransactionCallback() { }

        public void canMakePayments() { UnityPlayer.UnitySendMessage(Receiver, "OnCanMakePaymentsComplete", "true"); }

        public void getAllProducts()
        {
            UnityPlayer.UnitySendMessage(Receiver, "OnLoadInAppProducts", "{\"IsSuccess\":true,\"AvailableProducts\":[]}");
        }

        public void purchaseInAppProductsFromStore(string productIdentifier)
        {
            Debug.Log("[stand-in] purchase of " + productIdentifier + " answered " + (AnswersPaid ? "paid" : "unpaid"));
            string order = AnswersPaid ? "local-order-" + (++_orders) : "";
            UnityPlayer.UnitySendMessage(Receiver, "OnInAppTransactionComplete",
                "{\"OrderIdentifier\":\"" + order + "\",\"ProductIdentifier\":\"" + productIdentifier + "\",\"PurchaseTime\":\""
                + DateTime.UtcNow.ToString("o") + "\",\"PurchaseState\":" + (AnswersPaid ? 0 : 1)
                + ",\"DeveloperPayload\":\"\",\"NotificationIdentifier\":\"\",\"StartId\":0,\"IsSuccess\":" + (AnswersPaid ? "true" : "false") + "}");
        }

        public void RestorePurchases()
        {
            Debug.Log("[stand-in] restore answered with no products");
            UnityPlayer.UnitySendMessage(Receiver, "OnRestoredPurchases", "{\"IsSuccess\":true,\"RestoredProducts\":[]}");
        }

        public void finishTransaction(int startId, string productIdentifier) { }
    }
}
