/*
 * Turns a single-finger drag into a direction and a strength, and passes both to the scene and
 * game controllers on each frame the finger moves. The drag is measured from where the touch
 * began. The direction is reduced to a unit step along the dominant axis, and the distance is
 * divided by the mean of screen width and height. Moves inside a fixed top-left screen strip are
 * ignored, and Enable and Disable gate the whole per-frame check.
 */
using UnityEngine;

public class InteractionController : MonoBehaviour 
{
	public GameSceneController GameSceneControllerDelegate;
	public GameController GameControlerDelegate;

	private Vector2 		_initialPosition;
	private Vector2 		_currenPosition;
	private Vector2 		_offset;
	private Vector2			_normalizedOffset;
	
	private bool			_isTouchDetected;
	private float 			_distance;
	private float 			_normalizedDistance;
	/// <summary>
	/// Mean of screen width and height, fixed in Start; drag length is divided by it.
	/// </summary>
	private float 			_maxDistanceFactor;

	private Touch _touch;

	/// <summary>
	/// Bounds of the ignored strip in screen pixels with the origin at bottom-left, filled by
	/// DefineExcludeRegion.
	/// </summary>
	private float kMinX;
	private float kMinY;
	private float kMaxX;
	private float kMaxY;

	private float kExcludeRegionWidthFactorWithoutPanel = 0.05f;
	private float kExcludeRegionWidthFactorWithPanel = 0.285f; // This is always fixed.
	private float kExcludeRegionHeightFactor = 0.1f; // Fixed for both evaluation and game mode.

	private bool _isEnabled = true;
	private bool _isGameMode = true;

	public bool IsGameMode
	{
		get { return _isGameMode; }
		set { _isGameMode = value; }
	}
	
	void Start ()
	{
		// For 1920x1080 this is 1500, so a 300-pixel drag gives a normalized distance of 0.2.
		_maxDistanceFactor = (Screen.width + Screen.height) / 2.0f;
		DefineExcludeRegion(true);
	}
	
	void Update ()
	{
		if(!_isEnabled) {
			return;
		}

        
        GetInputTouch();
        
	}

	private void GetInputMouse() {
		//*Used this for testign on PC
		if (Input.GetMouseButtonDown(0) && !_isTouchDetected)
		{
			_initialPosition = (Vector2)Input.mousePosition;
			_isTouchDetected = true;
		}
		
		if (Input.GetMouseButton(0) && _isTouchDetected && !IsInsideRegion(kMinX, kMinY, kMaxX, kMaxY, Input.mousePosition))
		{
			_currenPosition = (Vector2)Input.mousePosition;
			_offset = _currenPosition - _initialPosition;
			_distance = Vector3.Distance(_initialPosition, _currenPosition);
			_normalizedDistance = _distance/_maxDistanceFactor;
			_normalizedOffset.x = 1f * Mathf.Sign(_offset.x);
			_normalizedOffset.y = 1f * Mathf.Sign(_offset.y);
			
			if (_offset.x == 0f) _normalizedOffset.x = 0f;
			if (_offset.y == 0f) _normalizedOffset.y = 0f;
			
			if (Mathf.Abs(_offset.x) > Mathf.Abs(_offset.y))
			{
				_normalizedOffset.y = 0f;
			}
			else
			{
				_normalizedOffset.x = 0f;
			}
			
			GameSceneControllerDelegate.HandleInput(_normalizedOffset, _normalizedDistance);
			GameControlerDelegate.HandleInput(_normalizedOffset, _normalizedDistance);
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			ClearInteractionData();
		}
	}

	private void GetInputTouch() {
		// Zero touches or several touches are ignored entirely, so a second finger halts handling
		// without clearing the drag already started.
		if (Input.touchCount != 1)
			return;

		_touch = Input.GetTouch (0);

		switch (_touch.phase) {
			case TouchPhase.Began:
				// A touch may begin inside the ignored strip, since only moved positions are
				// tested against it.
				_initialPosition = _touch.position;
				_isTouchDetected = true;
				break;

			case TouchPhase.Moved:
				if (_isTouchDetected && !IsInsideRegion (kMinX, kMinY, kMaxX, kMaxY, _touch.position)) {
					_currenPosition = _touch.position;
					_offset = _currenPosition - _initialPosition;
					_distance = Vector3.Distance (_initialPosition, _currenPosition);
					_normalizedDistance = _distance / _maxDistanceFactor;
					_normalizedOffset.x = 1f * Mathf.Sign (_offset.x);
					_normalizedOffset.y = 1f * Mathf.Sign (_offset.y);
			
					if (_offset.x == 0f)
						_normalizedOffset.x = 0f;
					if (_offset.y == 0f)
						_normalizedOffset.y = 0f;
			
					// An offset of (120, -40) gives signs (1, -1), and x dominates, so the result
					// is (1, 0). When |x| equals |y| the vertical step wins, giving (0, ±1).
					if (Mathf.Abs (_offset.x) > Mathf.Abs (_offset.y)) {
						_normalizedOffset.y = 0f;
					} else {
						_normalizedOffset.x = 0f;
					}
			
					// Called on every moved frame with the total offset from the start, not the
					// change since the last frame.
					GameSceneControllerDelegate.HandleInput (_normalizedOffset, _normalizedDistance);
					GameControlerDelegate.HandleInput (_normalizedOffset, _normalizedDistance);
				}
				break;
			// Ending or cancelling resets all drag state, so the next Began starts fresh.
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				ClearInteractionData();
				break;
		}
	}
	
	public void ClearInteractionData()
	{
		_initialPosition = Vector2.zero;
		_currenPosition = Vector2.zero;
		_offset = Vector2.zero;
		_normalizedOffset = Vector2.zero;
		_isTouchDetected = false;
	}
	
	private void DefineExcludeRegion(bool isPanelVisible)
	{
			// On 1920x1080 the ignored strip spans x 0 to 547.2 and y 972 to 1080, the top-left
			// corner.
			kMinX = 0;
			kMinY = Screen.height * 0.9f; 
			kMaxY = Screen.height;
			kMaxX = Screen.width * kExcludeRegionWidthFactorWithPanel;
	}
	
	private bool IsInsideRegion(float minX, float minY, float maxX, float maxY, Vector2 point)
	{
		// Bounds are inclusive on all four edges.
		if (point.x >= minX && point.x <= maxX && point.y >= minY && point.y <= maxY)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private bool IsInsideInteractionRegion(Vector2 point) {
		float iRMinX = 0.0f, iRMinY = (1.0f - kExcludeRegionHeightFactor) * Screen.height;
		float iRMaxX = iRMinX + Screen.width * kExcludeRegionWidthFactorWithPanel;
		float iRMaxY = Screen.height;

		if (IsInsideRegion (kMinX, kMinY, kMaxX, kMaxY, point) && !IsInsideRegion (iRMinX, iRMinY, iRMaxX, iRMaxY, point)) {
			return true;
		}
		else {
			return false;
		}
	}

	public void Enable() {
		_isEnabled = true;
	}
	
	public void Disable() {
		_isEnabled = false;
	}
}
