/// <summary>
/// Two court choices valued 1 and 2; the default value 0 names neither.
/// </summary>
public enum CourtSettings {
    Court1 = 1,
    Court2,
}
