/// <summary>
/// Tracks one payment: the constructor starts with an empty product identifier and
/// PaymentInProgress false, and both setters store values without checks.
/// </summary>
public class InAppPaymentStatusData
{
	private string _productIdentifier;

	public string ProductIdentifier {
		get {
			return _productIdentifier;
		}
		set {
			_productIdentifier = value;
		}
	}
	private bool _paymentInProgress;

	public InAppPaymentStatusData ()
	{
		_productIdentifier = string.Empty;
		_paymentInProgress = false;
	}

	public bool PaymentInProgress {
		get {
			return _paymentInProgress;
		}
		set {
			_paymentInProgress = value;
		}
	}
}
