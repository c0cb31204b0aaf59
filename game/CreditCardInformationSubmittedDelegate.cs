/*
 * Handler signature that takes a sender and a CreditCardPurchaseEventArgs payload.
 */
using UnityEngine;

public delegate void CreditCardInformationSubmittedDelegate(object sender, CreditCardPurchaseEventArgs eventArgs);
