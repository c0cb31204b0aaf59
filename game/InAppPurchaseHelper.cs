/*
 * Bridges the game to an Android billing helper through AndroidJavaObject. Each request method
 * builds a new Java helper object and calls a named method on it. Results come back as text to the
 * string-argument handlers at the end of the class, which parse JSON with LitJson and raise C#
 * events. Awake stores the live instance for GetSharedInstance and keeps it across scene loads,
 * and Start fills the product-id lists that later filtering depends on. Product loading is guarded
 * by GetAvailableInAppProductsStatus and a timeout coroutine. The loaded products are cached in
 * _inAppProducts, both to answer later requests and to supply purchase analytics.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class InAppPurchaseHelper: MonoBehaviour
{
	#region Instance Properties
	/// <summary>
	/// Each event is raised only through its On... wrapper, which checks for subscribers first; the
	/// Add and Remove methods below only do += and -= on these.
	/// </summary>
	public event GetAvailableInAppProductsCompletedEventHandler   GetAvailableInAppProductsCompleted;
	public event InAppProductTransactionCompletedEventHandler     InAppProductTransactionCompleted;
	public event CanMakePaymentsCompletedEventHandler             CanMakePaymentsCompleted;
	public event GetPendingTransactionsCompletedEventHandler      GetPendingTransactionCompleted;
	public event AllPurchasesRestoredEventHandler                 AllPurchasesRestored;
	public event InAppProductConsumeFinishedEventHandler          InAppProductConsumeFinished;

	
	/// <summary>
	/// Seconds TimeOutCheck waits before declaring a product load timed out; Unity's WaitForSeconds
	/// runs on scaled time, so a Time.timeScale of 0 holds the timeout back.
	/// </summary>
	public const int 		kInAppCallTimeout  							= 20; //seconds to timeout
	/// <summary>
	/// Prefix for every product id; it is assigned in Start, so the id arrays stay null until Start
	/// has run.
	/// </summary>
	public string kInAppProductIdentifierString;
	#endregion
	 
	#region Instance Variables
	/// <summary>
	/// Products from the last load, filtered to supported ids and sorted by ascending price; null
	/// until OnLoadInAppProducts runs, and an empty array when the store returned none.
	/// </summary>
	private InAppProduct[]                     _inAppProducts;
	/// <summary>
	/// Assigned in Awake, so if several helpers exist the last one to wake is the one returned.
	/// </summary>
	private static InAppPurchaseHelper         _sharedInstance;
    /// <summary>
    /// Ids kept from the store's product list; any other id in that list is dropped.
    /// </summary>
    private string[]                           _supportedInAppProducts;
    /// <summary>
    /// Ids whose successful purchases are not passed to the native finishTransaction call.
    /// </summary>
    private string[]                           _nonConsumableInAppProducts;
    /// <summary>
    /// Shared state of the product-load call: InProgress blocks repeat requests, Success with a
    /// non-empty cache answers from memory, and any other value starts a new native request.
    /// </summary>
    public InAppPurchaseCallStatus             GetAvailableInAppProductsStatus;
    #endregion


    #region InAppPurchaseHelper implementation
    /// <summary>
    /// Both arrays hold the same single id, so the one supported product is also treated as
    /// non-consumable.
    /// </summary>
    void Start()
	{
        kInAppProductIdentifierString ="com.belvazo.belvazo";
        _supportedInAppProducts    = new string[]
            {          
                kInAppProductIdentifierString + ".playerposition.unlockallpositions"
          
            };

        _nonConsumableInAppProducts    = new string[]
            {          
                       kInAppProductIdentifierString + ".playerposition.unlockallpositions"
          
            
            };

        // Every native call in this class constructs its own helper object rather than keeping one
        // in a field.
        AndroidJavaObject vSIAB = new AndroidJavaObject("com.belvazo.belvazo.InAppBillingHelper");
        vSIAB.Call("registerInAppTransactionCallback");
    }
    
    // Use this for initialization
    void Awake ()
	{
        // Keeps the helper and its cached products alive across scene changes, so the reference
        // returned by GetSharedInstance stays valid.
        DontDestroyOnLoad(this);
        _sharedInstance = this;
    }
    public void PurchaseProductPack(string productIdentifier)
    {
        this.PurchaseInAppProductFromAppStore (productIdentifier);
    }
    // Returns the sharedHelper
    public static InAppPurchaseHelper GetSharedInstance()
	{
		// Null until a helper's Awake has run.
		return _sharedInstance;
	}
	
	private void PurchaseInAppProductFromAppStore(string productIdentifier)
	{
		// A null id is ignored without raising any event, so the caller gets no transaction result
		// for it.
		if (productIdentifier == null)
		{
			return;
		}
        AndroidJavaObject vSIAB = new AndroidJavaObject("com.belvazo.belvazo.InAppBillingHelper");
        // Nothing is returned here; transaction results are handled by OnInAppTransactionComplete.
        vSIAB.Call("purchaseInAppProductsFromStore",productIdentifier);
    }
	
	public void CanMakeInAppPayments ()
	{
        AndroidJavaObject vSIAB = new AndroidJavaObject("com.belvazo.belvazo.InAppBillingHelper");
        // The answer is not returned here; it is handled as a string by OnCanMakePaymentsComplete.
        vSIAB.Call("canMakePayments");
    }

    /// <summary>
    /// Raises GetAvailableInAppProductsCompleted either at once from the cache or later after a
    /// native load. A call made while a load is in progress returns with no event, so that caller
    /// depends on the event from the load already pending.
    /// </summary>
    public void GetAvailableInAppProducts()
    {

        if (GetAvailableInAppProductsStatus == InAppPurchaseCallStatus.InProgress)
        {
            return;
        }

        // Example: after a successful load that kept the one supported product, a second call
        // raises the event synchronously with the cached array and makes no native call. A
        // successful load that kept zero products falls through and asks the store again.
        if (GetAvailableInAppProductsStatus == InAppPurchaseCallStatus.Success && _inAppProducts.Length > 0)
        {
            GetAvailableInAppProductsEventArgs eventArgs = new GetAvailableInAppProductsEventArgs();
            eventArgs.InAppProducts = this._inAppProducts;
            eventArgs.Result = InAppPurchaseCallStatus.Success;
            this.OnGetAvailableInAppProductsCompleted(eventArgs);
        }
        else
        {
            // The status is set before the timer and the native request start, so a repeat call
            // made meanwhile hits the InProgress guard.
            GetAvailableInAppProductsStatus = InAppPurchaseCallStatus.InProgress;
            // Runs alongside the request; if OnLoadInAppProducts has not set Success within
            // kInAppCallTimeout seconds, listeners get a TimedOut result.
            StartCoroutine(TimeOutCheck(InAppPurchaseCallType.GetAvailableInAppProducts));
            AndroidJavaObject vSIAB = new AndroidJavaObject("com.belvazo.belvazo.InAppBillingHelper");
            vSIAB.Call("getAllProducts");
        }
        
	}
    public void RestoreAllPurchases()
    {
        AndroidJavaObject vSIAB = new AndroidJavaObject("com.belvazo.belvazo.InAppBillingHelper");
        // The outcome is handled by OnRestoredPurchases, which raises AllPurchasesRestored.
        vSIAB.Call("RestorePurchases");
    }
    /// <summary>
    /// Adding the same handler twice makes it run twice per event and needs two removals, as for
    /// any C# delegate.
    /// </summary>
    public void AddGetAvailableInAppProductsCompletedEventHandler(GetAvailableInAppProductsCompletedEventHandler handler)
	{
		this.GetAvailableInAppProductsCompleted += handler;
	}
	
	public void RemoveGetAvailableInAppProductsCompletedEventHandler(GetAvailableInAppProductsCompletedEventHandler handler)
	{
		this.GetAvailableInAppProductsCompleted -= handler;
	}
	
	public void AddInAppProductTransactionCompletedEventHandler(InAppProductTransactionCompletedEventHandler handler)
	{
		this.InAppProductTransactionCompleted += handler;
	}
	
	public void RemoveInAppProductTransactionCompletedEventHandler(InAppProductTransactionCompletedEventHandler handler)
	{
		this.InAppProductTransactionCompleted -= handler;
	}
	
	public void AddCanMakePaymentsCompletedEventHandler(CanMakePaymentsCompletedEventHandler handler)
	{
		this.CanMakePaymentsCompleted += handler;
	}
	
	public void RemoveCanMakePaymentsCompletedEventHandler(CanMakePaymentsCompletedEventHandler handler)
	{
		this.CanMakePaymentsCompleted -= handler;
	}
	
	public void AddAllPurchasesRestoredEventHandler(AllPurchasesRestoredEventHandler handler)
	{
		this.AllPurchasesRestored += handler;
	}
	
	public void RemoveAllPurchasesRestoredEventHandler(AllPurchasesRestoredEventHandler handler)
	{
		this.AllPurchasesRestored -= handler;
	}
	
	public void AddInAppProductConsumeFinishedEventHandler(InAppProductConsumeFinishedEventHandler handler)
	{
		this.InAppProductConsumeFinished += handler;
	}
	
	public void RemoveInAppProductConsumeFinishedEventHandler(InAppProductConsumeFinishedEventHandler handler)
	{
		this.InAppProductConsumeFinished -= handler;
	}
	
	/// <summary>
	/// The null check skips raising when nothing is subscribed, since invoking a null delegate
	/// would throw.
	/// </summary>
	protected void OnGetAvailableInAppProductsCompleted(GetAvailableInAppProductsEventArgs args)
	{
		if (this.GetAvailableInAppProductsCompleted != null)
		{
			this.GetAvailableInAppProductsCompleted(this, args);
		}		
	}
	
	protected void OnInAppProductConsumeFinished(InAppProductConsumeFinishedEventArgs args)
	{
		if (this.InAppProductConsumeFinished != null)
		{
			this.InAppProductConsumeFinished(this, args);
		}		
	}
	
	protected void OnInAppProductTransactionCompleted(InAppTransactionEventArgs args)
	{
		if (this.InAppProductTransactionCompleted != null)
		{
			this.InAppProductTransactionCompleted(this, args);
		}		
	}
	
	protected void OnAllPurchasesRestored(AllPurchasesRestoredEventArgs args)
	{
		if (this.AllPurchasesRestored != null)
		{
			this.AllPurchasesRestored(this, args);
		}		
	}

    /// <summary>
    /// Public, unlike the other raise wrappers, so code outside this class can raise
    /// CanMakePaymentsCompleted too.
    /// </summary>
    public void OnCanMakePaymentCompleted(CanMakePaymentEventArgs args)
    {
        if (this.CanMakePaymentsCompleted != null)
        {
            this.CanMakePaymentsCompleted(this, args);
        }
    }
	
	/// <summary>
	/// Only the product-load call type is handled; for any other type the coroutine just ends after
	/// the wait.
	/// </summary>
	IEnumerator TimeOutCheck(InAppPurchaseCallType callType)
	{
		yield return new WaitForSeconds(InAppPurchaseHelper.kInAppCallTimeout);
		
		if (callType == InAppPurchaseCallType.GetAvailableInAppProducts)
		{
			// Any status other than Success, Failed included, becomes TimedOut and is reported
			// with null products.
			if (GetAvailableInAppProductsStatus != InAppPurchaseCallStatus.Success) // may have timed out
			{
				GetAvailableInAppProductsStatus = InAppPurchaseCallStatus.TimedOut;
				
				GetAvailableInAppProductsEventArgs eventArgs = new GetAvailableInAppProductsEventArgs();
				eventArgs.InAppProducts = null;
				eventArgs.Result = InAppPurchaseCallStatus.TimedOut;
                this.OnGetAvailableInAppProductsCompleted(eventArgs);
			}			
		}
		
	}
	
	/// <summary>
	/// Exact, case-sensitive linear match against the list built in Start; it reads
	/// _supportedInAppProducts, so it needs Start to have run.
	/// </summary>
	private bool IsSupportedInAppProduct(string productIdentifier)
	{
		for (int inx = 0; inx < _supportedInAppProducts.Length; inx++)
		{
			if (_supportedInAppProducts[inx] == productIdentifier)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Same linear search over the non-consumable ids; OnInAppTransactionComplete uses it to decide
	/// whether a purchase is finished natively.
	/// </summary>
	private bool IsNonConsumableInAppProduct(string productIdentifier)
	{
		for (int inx = 0; inx < _nonConsumableInAppProducts.Length; inx++)
		{
			if (_nonConsumableInAppProducts[inx] == productIdentifier)
			{
				return true;
			}
		}
		
		return false;
	}
	
	#endregion

    /// <summary>
    /// Passes the native answer through as an unparsed string; listeners must interpret its text
    /// themselves.
    /// </summary>
    public void OnCanMakePaymentsComplete(string canMakePayment)
    {
        CanMakePaymentEventArgs canMakePaymentCompletedEventArgs = new CanMakePaymentEventArgs();
        canMakePaymentCompletedEventArgs.CanMakePayments = canMakePayment;
        this.OnCanMakePaymentCompleted(canMakePaymentCompletedEventArgs);

    }

    /// <summary>
    /// Parses the JSON product list, sets the load status from IsSuccess, rebuilds _inAppProducts
    /// and raises GetAvailableInAppProductsCompleted with the cache; the product array is rebuilt
    /// even when IsSuccess is false.
    /// </summary>
    public void OnLoadInAppProducts(string inAppProductsListJson)
    {
        this.StopCoroutine("TimeOutCheck");

        InAppProductListJson inAppProductListData = JsonMapper.ToObject<InAppProductListJson>(inAppProductsListJson);
        // AvailableProducts is used below without a null check, so the JSON has to contain this
        // array.
        InAppProductData[] inAppProductsData = inAppProductListData.AvailableProducts;

        // The status is updated before the event is raised, so a handler that calls
        // GetAvailableInAppProducts sees the new status.
        if (inAppProductListData.IsSuccess == true)
        {
            this.GetAvailableInAppProductsStatus = InAppPurchaseCallStatus.Success;

        }
        else
        {
            this.GetAvailableInAppProductsStatus = InAppPurchaseCallStatus.Failed;

        }

        // Build the appropiate products
        if (inAppProductsData.Length > 0)
        {

            // Two passes: the first counts supported ids so the array can be sized exactly, the
            // second fills it. Example: three store products of which one is supported give an
            // array of length 1.
            int countInAppProducts = 0;
            for (int index = 0; index < inAppProductsData.Length; index++)
            {
                if (this.IsSupportedInAppProduct(inAppProductsData[index].ProductIdentifier))
                {
                    countInAppProducts ++;
                }
            }

            this._inAppProducts = new InAppProduct[countInAppProducts];

            int systemInx = 0;
            for (int index = 0; index < inAppProductsData.Length; index++)
            {
                if (this.IsSupportedInAppProduct(inAppProductsData[index].ProductIdentifier))
                {
                    this._inAppProducts[systemInx] = new InAppProduct();
                    this._inAppProducts[systemInx].LocalizedDescription = inAppProductsData[index].LocalizedDescription;
                    this._inAppProducts[systemInx].LocalizedTitle = inAppProductsData[index].LocalizedTitle;
                    this._inAppProducts[systemInx].PriceLocale = inAppProductsData[index].PriceLocale;
                    this._inAppProducts[systemInx].Price = (float)inAppProductsData[index].Price;
                    this._inAppProducts[systemInx].ProductIdentifier = inAppProductsData[index].ProductIdentifier;
                    systemInx++;
                }
            }

            // ordenar
            int count = this._inAppProducts.Length;
            InAppProduct tmp;
            // Bubble sort by ascending Price; pass i moves the largest remaining price to index
            // count - i. Example: 4.99, 0.99, 1.99 becomes 0.99, 1.99, 4.99 after the first pass.
            // Equal prices keep their order because only a strict > swaps.
            for (int i = 1; i < count; ++i)
            {
                for (int j = 0; j < count - i; ++j)
                {
                    if (this._inAppProducts[j].Price > this._inAppProducts[j + 1].Price)
                    {
                        tmp = this._inAppProducts[j];
                        this._inAppProducts[j] = this._inAppProducts[j + 1];
                        this._inAppProducts[j + 1] = tmp;
                    }
                }
            }
        }
        else
        {
            // An empty array rather than null, so the cache check in GetAvailableInAppProducts
            // sees Length 0 and asks the store again next time.
            this._inAppProducts = new InAppProduct[0];
        }

        GetAvailableInAppProductsEventArgs eventArgs = new GetAvailableInAppProductsEventArgs();
        eventArgs.InAppProducts = this._inAppProducts;

        // On failure, listeners still receive whatever supported products were parsed, with Result
        // set to Failed.
        if (inAppProductListData.IsSuccess == true)
        {
            eventArgs.Result = InAppPurchaseCallStatus.Success;

        }
        else
        {
            eventArgs.Result = InAppPurchaseCallStatus.Failed;

        }
        this.OnGetAvailableInAppProductsCompleted(eventArgs);

    }

    /// <summary>
    /// Only wraps the product id in event args; no state in this class changes.
    /// </summary>
    public void OnInAppProductConsumeFinished(string productIdentifier)
    {
        InAppProductConsumeFinishedEventArgs eventArgs = new InAppProductConsumeFinishedEventArgs(productIdentifier);
        this.OnInAppProductConsumeFinished(eventArgs);
    }

    /// <summary>
    /// Forwards IsSuccess and RestoredProducts from the JSON to AllPurchasesRestored; when the
    /// parse result is null, no event is raised.
    /// </summary>
    public void OnRestoredPurchases(string inAppRestoredPurchasesJson)
    {
        Debug.Log("Callback to Unity -> OnRestoredPurchases");
        InAppRestoredProductsJson inAppRestoredProductsJson = JsonMapper.ToObject<InAppRestoredProductsJson>(inAppRestoredPurchasesJson);
        if (inAppRestoredProductsJson != null)
        {
            AllPurchasesRestoredEventArgs eventArgs = new AllPurchasesRestoredEventArgs();
            eventArgs.Success = inAppRestoredProductsJson.IsSuccess;
            eventArgs.RestoredProducts = inAppRestoredProductsJson.RestoredProducts;
            this.OnAllPurchasesRestored(eventArgs);
        }


    }

    /// <summary>
    /// Handles one purchase result. It clears the saved in-progress flag for the product. On
    /// success it stores the transaction if the Java-side database lacks its order id, finishes
    /// consumable purchases natively, raises InAppProductTransactionCompleted and logs the purchase
    /// to analytics. On failure it only raises the event.
    /// </summary>
    public void OnInAppTransactionComplete(string inAppTransactionResult)
    {

        Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete: " + inAppTransactionResult);

        InAppTransactionDataJson inAppTransactionData = JsonMapper.ToObject<InAppTransactionDataJson>(inAppTransactionResult);
        if (inAppTransactionData != null)
        {
            Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #1");

            InAppTransactionData transactionData = new InAppTransactionData();
            transactionData.OrderIdentifier = inAppTransactionData.OrderIdentifier;
            transactionData.ProductIdentifier = inAppTransactionData.ProductIdentifier;
            transactionData.PurchaseTime = inAppTransactionData.PurchaseTime;
            transactionData.PurchaseState = inAppTransactionData.PurchaseState;
            transactionData.DeveloperPayload = inAppTransactionData.DeveloperPayload;
            transactionData.NotificationIdentifier = inAppTransactionData.NotificationIdentifier;
            transactionData.StartId = inAppTransactionData.StartId;

            // The in-progress flag is cleared for every parsed result, success or failure, before
            // any event is raised.
            InAppPaymentStatusData paymentStatus = new InAppPaymentStatusData();
            paymentStatus.ProductIdentifier = inAppTransactionData.ProductIdentifier;
            paymentStatus.PaymentInProgress = false;
            PersistenceManager.SaveInAppPaymentStatus(paymentStatus);

            InAppTransactionEventArgs eventArgs = new InAppTransactionEventArgs();
            eventArgs.InAppTransaction = transactionData;
            eventArgs.Success = inAppTransactionData.IsSuccess;

            if (inAppTransactionData.IsSuccess)
            {
                Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #2");
                bool isNonConsumableProduct = this.IsNonConsumableInAppProduct(transactionData.ProductIdentifier);

                // A non-consumable result with an empty order id skips the database check and the
                // save, and only raises the event; a null order id takes the other branch.
                if (isNonConsumableProduct && transactionData.OrderIdentifier == string.Empty)
                {
                    Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #3");
                    this.OnInAppProductTransactionCompleted(eventArgs);
                }
                else
                {
                    Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #4");

                    AndroidJavaObject vSIAB = new AndroidJavaObject("com.belvazo.belvazo.InAppTransactionDataAccessHelper");
                    bool transactionIsSaved= false;
                    // Duplicate guard: an order id delivered twice is saved once, but the event
                    // below still fires for each delivery.
                    transactionIsSaved=vSIAB.Call<bool>("transactionExistsInDb",transactionData.OrderIdentifier);
                    if (!transactionIsSaved)
                    {
                        Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #5");

                        PersistenceManager.SaveInAppTransaction(transactionData);
                    }

                    // Only consumables are finished, using the transaction's StartId and product
                    // id.
                    if (!isNonConsumableProduct)
                    {
                        Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #6");

                        AndroidJavaObject vSIABHelper = new AndroidJavaObject("com.belvazo.belvazo.InAppBillingHelper");
                        vSIABHelper.Call("finishTransaction", transactionData.StartId, transactionData.ProductIdentifier);

                    }

                    this.OnInAppProductTransactionCompleted(eventArgs);
                }
                
                Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #7");

                // Looks up the purchased product in the cache for price, title and locale; the
                // result is null when products were never loaded or the id is not among them.
                InAppProduct purchasedProduct = _inAppProducts == null ? null : _inAppProducts.FirstOrDefault(xProduct => xProduct.ProductIdentifier == transactionData.ProductIdentifier);
                if (purchasedProduct == null)
                {
                    Debug.Log("purchasedProduct == null");
                }

                Debug.Log("InAppPurchaseHelpe-> AnalyticsController LogPurchaseInfo");
                // Logging only; any exception here is caught and its stack trace logged, so the
                // analytics call below still runs.
                try
                {
                    Debug.Log("Log #1");

                    if (transactionData != null)
                    Debug.Log("LogPurchaseInfo transactionId: " + transactionData.OrderIdentifier);

                    Debug.Log("Log #2");
                    if (purchasedProduct != null)
                        Debug.Log("LogPurchaseInfo revenue: " + purchasedProduct.Price);
                    if (purchasedProduct != null)
                        Debug.Log("LogPurchaseInfo  name: " + purchasedProduct.LocalizedTitle);

                    Debug.Log("Log #3");
                    if (purchasedProduct != null)
                        Debug.Log("LogPurchaseInfo price: " + purchasedProduct.Price);

                    Debug.Log("Log #4");
                    if (purchasedProduct != null)
                        Debug.Log("LogPurchaseInfo  locale: " + purchasedProduct.PriceLocale);

                    Debug.Log("Log #5");
                }
                catch (System.Exception exc)
                {
                    Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #8");
                    Debug.Log("Exception stackTrace: " + exc.StackTrace);

                }

                // Without a cached product, fixed literal price, title and locale values are sent
                // instead; the same literals are also used if the call with the cached values
                // throws.
                if (purchasedProduct == null)
                {
                    Debug.Log("purchasedProduct null");
                    AnalyticsController.instance.LogPurchaseInfo(transactionData.OrderIdentifier, 3.99f, "Unlock All Positions", 3.99f, "en_IN@currency=USD");
                }
                else
                {
                    Debug.Log("purchasedProduct not null");
                    try
                    {
                        AnalyticsController.instance.LogPurchaseInfo(transactionData.OrderIdentifier, purchasedProduct.Price, purchasedProduct.LocalizedTitle, purchasedProduct.Price, purchasedProduct.PriceLocale);
                    }
                    catch (System.Exception)
                    {
                        AnalyticsController.instance.LogPurchaseInfo(transactionData.OrderIdentifier, 3.99f, "Unlock All Positions", 3.99f, "en_IN@currency=USD");

                    }


                    Debug.Log("purchasedProduct finished");
                }
            }
            else
            {
                // Failed results skip the save, the native finish and the analytics logging.
                Debug.Log("InAppPurchaseHelpe->OnInAppTransactionComplete #10");
                this.OnInAppProductTransactionCompleted(eventArgs);
            }

        }
        
    }
}
