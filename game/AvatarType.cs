public enum AvatarType {
    /// <summary>
    /// Values of the "Avatar Value" pref; Coach is the one set at first launch.
    /// </summary>
    Coach = 1,
}
