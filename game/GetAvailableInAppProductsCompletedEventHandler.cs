/*
 * Handler signature that takes a sender and a GetAvailableInAppProductsEventArgs payload.
 */
using UnityEngine;

public delegate void GetAvailableInAppProductsCompletedEventHandler(object sender, GetAvailableInAppProductsEventArgs args);
