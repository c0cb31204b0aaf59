/// <summary>
/// Describes one store product: its identifier, localized title and description, price and price
/// locale. Price is a float, so amounts such as 0.99 are held approximately, and this class never
/// applies the locale string to Price.
/// </summary>
public class InAppProduct
{
	private string _localizedDescription;

	public string LocalizedDescription {
		get {
			return _localizedDescription;
		}
		set {
			_localizedDescription = value;
		}
	}
	private string _localizedTitle;

	public string LocalizedTitle {
		get {
			return _localizedTitle;
		}
		set {
			_localizedTitle = value;
		}
	}
	private float _price;

	public float Price {
		get {
			return _price;
		}
		set {
			_price = value;
		}
	}
	private string _priceLocale;

	public string PriceLocale {
		get {
			return _priceLocale;
		}
		set {
			_priceLocale = value;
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
