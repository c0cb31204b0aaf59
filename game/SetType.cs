/*
 * Set kinds Set, JumpSet and BackSet, valued 1 to 3.
 */
using UnityEngine;

public enum SetType {
    Set =1,
    JumpSet,
    BackSet
}
