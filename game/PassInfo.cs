/*
 * A data holder for one successful pass: difficulty, player position and hit type, passed to
 * onPassEvent listeners.
 */
using UnityEngine.SocialPlatforms;

public class PassInfo {
	
    public DifficultyLevel difficulty;
    public PlayerPosition playerPosition;
    public HitType hitType;


    public PassInfo(DifficultyLevel difficulty, PlayerPosition playerPosition, HitType hitType) {
        this.difficulty = difficulty;
        this.playerPosition = playerPosition;
        this.hitType = hitType;
    }
}
