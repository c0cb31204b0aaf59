public enum UIScreenResolution {
    /// <summary>
    /// Member names are part of the resource names, so they keep their spelling.
    /// </summary>
    iPad = 1,
    iPadRetina,
    iPhoneRetina6,
    iPhoneRetina6Plus,
    GalaxyTab,
    GalaxyS3,
    GalaxyS2,
    MotorolaRacer,
}
