/// <summary>
/// Two values, Male as 1 and Female as 2; the default value 0 matches neither.
/// </summary>
public enum Gender {
    Male = 1,
    Female
}
