/// <summary>
/// Front-row hitter codes valued 1 to 3, the same numbers as the front-row members of
/// PlayerPosition.
/// </summary>
public enum HitterCode {
    LeftFront = 1,
    MiddleFront,
    RightFront,
}
