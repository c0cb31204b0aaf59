/*
 * Call states valued from NotCalled as 0, so a default value reads as not called.
 */
using UnityEngine;

public enum InAppPurchaseCallStatus {
    NotCalled=0,
    InProgress,
    Success,
    Failed,
    TimedOut,
    
}
