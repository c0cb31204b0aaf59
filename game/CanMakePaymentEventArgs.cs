/*
 * Reports payment availability as a string, which is "false" until set.
 */
using System;

public class CanMakePaymentEventArgs:EventArgs
{
	private string _canMakePayments="false";
	
	public string CanMakePayments {
		get {
			return _canMakePayments;
		}
		set {
			_canMakePayments = value;
		}
	}
}
