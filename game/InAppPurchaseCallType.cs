/*
 * Purchase call kinds with a single member, valued 0, which is also the default value.
 */
using UnityEngine;

public enum InAppPurchaseCallType {
    GetAvailableInAppProducts=0,   
}
