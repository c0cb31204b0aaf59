/*
 * Public-field records with the same fields as InAppTransactionData and PaymentStatusData, named
 * in lower camel case.
 */
using UnityEngine;

public class VSInAppTransactionData  
{
	public string orderIdentifier;
	public string productIdentifier;
    public string purchaseTime;
    public int purchaseState;
    public string developerPayload;
    public string notificationIdentifier;
    public int startId;
	
}

public class VSInAppPaymentStatusData
{
    public string productIdentifier;
    public bool paymentInProgress;

}
