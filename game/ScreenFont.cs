/*
 * Screen fonts with one member, Eurostile50, valued 1.
 */
using UnityEngine;

public enum ScreenFont {
    Eurostile50 = 1,
}
