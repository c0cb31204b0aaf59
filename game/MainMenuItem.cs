/*
 * Main menu entries valued 1 to 4, so the default value 0 matches no entry.
 */
using UnityEngine;

public enum MainMenuItem {
    Play = 1,
    Help,
    Settings,
    FeedBack
}
