using UnityEngine;

/// <summary>
/// Ortho camera's aspect ratio is determined by the screen's resolution in the game, and the Unity editor itself has
/// its own resolution that can be changed, all of which can lead to orthographic cameras distorting their views.
/// UIViewport can be attached to an orthographic camera to force it to adjust its rectangle or size in order to
/// match the specified target's rectangle.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();

		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect in 0..1 screen fractions; y comes from bottomRight since screen y
			// grows upward. Example: 1000x500 screen, tl (100,400), br (300,100) gives (0.1, 0.2,
			// 0.2, 0.6).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Size follows the rect's height, so fullSize is the size at full screen height.
			float scale = fullSize * rect.height;

			// Assign only on change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != scale) mCam.orthographicSize = scale;
		}
	}
}
