/// <summary>
/// Five animation states valued 1 to 5, so the default value 0 matches none.
/// </summary>
public enum AnimState {
    AnimStatePass = 1,
    AnimStateSet,
    AnimStateHit,
    AnimStatePreHit,
    AnimStatePostHit,
}
