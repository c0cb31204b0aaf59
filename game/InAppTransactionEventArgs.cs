/*
 * Payload for InAppProductTransactionCompleted; it pairs the copied transaction with the IsSuccess
 * flag, and the transaction is set even when Success is false.
 */
using System;
using UnityEngine;

public class InAppTransactionEventArgs: EventArgs
{
	private bool _success;
	private InAppTransactionData _inAppTransactionData;
	

    #region InAppTransactionEventArgs Implementation
    public InAppTransactionData InAppTransaction
	{
		get
		{
			return this._inAppTransactionData;			
		}
		
		set
		{
			this._inAppTransactionData = value;			
		}		
	}
	
	public bool Success
	{
		get
		{
			return this._success;			
		}
		
		set
		{
            this._success = value;			
		}		
	}	
    #endregion

}
