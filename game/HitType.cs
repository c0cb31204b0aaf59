/// <summary>
/// Four hit kinds valued 1 to 4, from Attack to RollShot.
/// </summary>
public enum HitType {
    Attack = 1,
    OneHandedTip,
    TwoHandedTip,
    RollShot
}
