/*
 * Handler signature that takes a sender and a base System.EventArgs, with no specific payload
 * type.
 */
using System;
using UnityEngine;

public delegate void GetPendingTransactionsCompletedEventHandler(object sender, EventArgs eventArgs);
