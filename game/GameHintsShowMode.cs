/// <summary>
/// Hint display modes Once, Always and Never, valued 1 to 3; 0 is unnamed.
/// </summary>
public enum GameHintsShowMode {
    Once = 1,
    Always,
    Never,
}
