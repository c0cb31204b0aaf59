/// <summary>
/// Three block states valued from 0, so an unset value reads as Yes.
/// </summary>
public enum BlockClosed {
    Yes,
    No,
    OneBlocker,
}
