/// <summary>
/// Six court positions valued 1 to 6, the three front-row spots first and then the three back-row
/// spots.
/// </summary>
public enum PlayerPosition {
    LeftFront = 1,
    MiddleFront,
    RightFront,
    LeftBack,
    MiddleBack,
    RightBack,
}
