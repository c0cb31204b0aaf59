/// <summary>
/// Dialog button layouts valued 1 to 3, so the default value 0 names none.
/// </summary>
public enum MessageDialogType {
    Ok = 1,
    OkCancel,
    YesNo
}
