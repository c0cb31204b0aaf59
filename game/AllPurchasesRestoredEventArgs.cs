/*
 * Carries the outcome of a purchase restore: a success flag and the identifiers of the restored
 * products, stored without checks.
 */
using UnityEngine;

public class AllPurchasesRestoredEventArgs : MonoBehaviour
{
	private bool _success;
	private string[] _restoredProducts;

	public bool Success {
		get {
			return _success;
		}
		set {
			_success = value;
		}
	}

	public string[] RestoredProducts {
		get {
			return _restoredProducts;
		}
		set {
			_restoredProducts = value;
		}
	}
}
