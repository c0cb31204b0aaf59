/*
 * Names of sound clips, valued from 0 in declaration order, so GameLoad is 0 and is also the
 * default value.
 */
using UnityEngine;

public enum AudioClipItem {
    GameLoad,
    GameMusic,
    MenuBackgroundMusic,
    ButtonSelection,
    ChoosePosition,
    ScreenTransition,
    SplashBackgroundMusic,
    CountDownShort,
    CountDownLong,
    TimerTikNormal,
    TimerTikCritical,
    TimerEnd,
    VolleyBalllHit,
    VolleyBallPass,
}
