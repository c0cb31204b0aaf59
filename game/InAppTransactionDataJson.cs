/*
 * Public fields hold one transaction's order, product, time, state, payload, notification and
 * start values, along with a success flag.
 */
using SA_JsonParserTool;

public class InAppTransactionDataJson
{
	public string OrderIdentifier;
	public string ProductIdentifier;
	public string PurchaseTime;
	public int PurchaseState;
	public string DeveloperPayload;
	public string NotificationIdentifier;
	public int StartId;
	public bool IsSuccess;
		 

}
