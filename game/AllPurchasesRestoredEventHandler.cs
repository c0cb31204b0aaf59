/*
 * Declares the handler signature that receives a sender and an AllPurchasesRestoredEventArgs.
 */
using UnityEngine;

public delegate void AllPurchasesRestoredEventHandler(object sender, AllPurchasesRestoredEventArgs args);
