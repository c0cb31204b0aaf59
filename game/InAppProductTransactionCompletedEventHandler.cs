/*
 * Handler signature that takes a sender and an InAppTransactionEventArgs payload.
 */
using UnityEngine;

public delegate void InAppProductTransactionCompletedEventHandler(object sender, InAppTransactionEventArgs args);
