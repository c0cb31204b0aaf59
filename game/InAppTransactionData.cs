/*
 * Mutable holder for one purchase result. OnInAppTransactionComplete copies each field into it
 * from the parsed JSON, then puts it in InAppTransactionEventArgs and passes it to
 * PersistenceManager.SaveInAppTransaction.
 */
using UnityEngine;

/// <summary>
/// No validation anywhere; every property reads and writes its backing field directly.
/// </summary>
public class InAppTransactionData
{
	private string _orderIdentifier;
	private string _productIdentifier;
    private string _purchaseTime;
    private int    _purchaseState;
    private string _developerPayload;
    private string _notificationIdentifier;
    private int    _startId;

    /// <summary>
    /// Leaves the strings null and the ints 0 until the setters run.
    /// </summary>
    public InAppTransactionData()
    {
    }

    #region InAppTransactionData Implementation
    /// <summary>
    /// Key for the transactionExistsInDb duplicate check; when it is empty for a non-consumable
    /// product, that check and the save are skipped.
    /// </summary>
    public string OrderIdentifier
	{
		get
		{
			return this._orderIdentifier;			
		}
		
		set
		{
			this._orderIdentifier = value;			
		}		
	}
	
	public string ProductIdentifier
	{
		get
		{
			return this._productIdentifier;			
		}
		
		set
		{
            this._productIdentifier = value;			
		}		
	}

    public string PurchaseTime
    {
        get
        {
            return this._purchaseTime;
        }

        set
        {
            this._purchaseTime = value;
        }
    }

    public int PurchaseState
    {
        get
        {
            return this._purchaseState;
        }

        set
        {
            this._purchaseState = value;
        }
    }

    public string DeveloperPayload
    {
        get
        {
            return this._developerPayload;
        }

        set
        {
            this._developerPayload = value;
        }
    }

    public string NotificationIdentifier
    {
        get
        {
            return this._notificationIdentifier;
        }

        set
        {
            this._notificationIdentifier = value;
        }
    }

    /// <summary>
    /// Passed with the product id to the native finishTransaction call for consumable purchases.
    /// </summary>
    public int StartId
    {
        get
        {
            return this._startId;
        }

        set
        {
            this._startId = value;
        }
    }
    #endregion
}
