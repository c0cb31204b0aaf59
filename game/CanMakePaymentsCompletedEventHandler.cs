/*
 * Handler signature that takes a sender and a CanMakePaymentEventArgs payload.
 */
using UnityEngine;

public delegate void CanMakePaymentsCompletedEventHandler(object sender, CanMakePaymentEventArgs args);
