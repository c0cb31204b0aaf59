/// <summary>
/// Camera modes Pan, Rotate and Zoom, valued 1 to 3; 0 is unnamed.
/// </summary>
public enum CameraMode {
    Pan = 1,
    Rotate,
    Zoom,
}
