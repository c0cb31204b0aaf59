/// <summary>
/// Holds a card holder name, card number, CVV and expiry date as plain strings with pass-through
/// accessors; nothing is validated or formatted, and each field stays null until set.
/// </summary>
public class CreditCardDetails
{
	private string _cardHolderName;

	public string CardHolderName {
		get {
			return _cardHolderName;
		}
		set {
			_cardHolderName = value;
		}
	}
	private string _cardNumber;

	public string CardNumber {
		get {
			return _cardNumber;
		} 
		set {
			_cardNumber = value;
		}
	}
	private string _cvvNumber;

	public string CvvNumber {
		get {
			return _cvvNumber;
		}
		set {
			_cvvNumber = value;
		}
	}
	private string _expiryDate;

	public string ExpiryDate {
		get {
			return _expiryDate;
		}
		set {
			_expiryDate = value;
		}
	}
}
