/*
 * Banner locations valued 1 to 3, so the default value 0 matches none.
 */
using UnityEngine;

public enum BannerLocation {
    DifficultyLevelPopup =1,
    ResultPopup,
    Arena,
}
