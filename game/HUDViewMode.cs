/*
 * HUD modes Game as 1 and Evaluation as 2; the default value 0 names neither.
 */
using UnityEngine;

public enum HUDViewMode {
    Game =1,
    Evaluation
}
