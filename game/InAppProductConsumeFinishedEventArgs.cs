/// <summary>
/// Names the product whose consume finished; the constructor sets the identifier, and the public
/// setter can still replace it later.
/// </summary>
public class InAppProductConsumeFinishedEventArgs
{
	public InAppProductConsumeFinishedEventArgs (string productIdentifier)
	{
		_productIdentifier = productIdentifier;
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
