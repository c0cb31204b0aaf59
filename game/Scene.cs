/*
 * Scenes valued 1 to 4, from SplashScene to GameScene; 0 names none.
 */
using UnityEngine;

public enum Scene {
    SplashScene = 1,
    MenuScene,
    GameLoadingScene,
    GameScene
}
