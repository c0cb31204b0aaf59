/*
 * Event data for a card purchase: the product identifier, a CreditCardDetails object and an
 * IsDataProvided flag; each is set on its own, so the flag and CardDetails can disagree.
 */
using System;

public class CreditCardPurchaseEventArgs:EventArgs
{
	private CreditCardDetails _cardDetails;

	public CreditCardDetails CardDetails {
		get {
			return _cardDetails;
		}
		set {
			_cardDetails = value;
		}
	}
	private bool _isDataProvided;

	public bool IsDataProvided {
		get {
			return _isDataProvided;
		}
		set {
			_isDataProvided = value;
		}
	}
	private string _productIdentifier;

	public string ProductIdentifier {
		get {
			return _productIdentifier;
		}
		set {
			_productIdentifier = value;
		}
	}
}
