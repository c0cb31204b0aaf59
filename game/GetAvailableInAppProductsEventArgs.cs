/*
 * Event data for a product-list request: the returned InAppProduct array and an
 * InAppPurchaseCallStatus result, both kept exactly as set.
 */
using System;

public class GetAvailableInAppProductsEventArgs:EventArgs
{
	private InAppProduct[] _inAppProducts;

	public InAppProduct[] InAppProducts {
		get {
			return _inAppProducts;
		}
		set {
			_inAppProducts = value;
		}
	}
	private InAppPurchaseCallStatus _result;

	public InAppPurchaseCallStatus Result {
		get {
			return _result;
		}
		set {
			_result = value;
		}
	}
}
