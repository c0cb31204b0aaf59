/*
 * Moves one evaluation camera around a reference object and keeps it aimed at that object.
 * SetCameraMode picks a step, and SetCamera feeds two-axis input to that pan, rotate or zoom step
 * only while the active flag is set. The Enter*Mode methods clear the flag and snap the camera to
 * a preset transform. EnterEvaluatioMode and Enable set the same flag, and Disable clears it. Pan
 * drags the reference object along with the camera.
 */
using UnityEngine;

public class CameraController : MonoBehaviour 
{	
	/// <summary>
	/// Gates input handling in SetCamera; Enter*Mode, Enable and Disable all write it.
	/// </summary>
	private bool _isActive = false;
	public Transform EvaluationModeInitialTransform = null;
	public Camera EvaluationModeCamera = null;
	public GameObject ReferenceGameObject = null;
	public Transform FixedPositionModeTransform = null;
	public Transform BallPositionModeTransform = null;
	public Transform BallHeightModeTransform = null;
	public TweenTransform CamTransformTween = null;

	private CameraMode _cameraMode = CameraMode.Pan;
	/// <summary>
	/// Only its z is read, by SwitchToEvaluationModeCamView.
	/// </summary>
	public Vector3 GhostPosition = Vector3.zero;

	// THe following variables representing the movement boundaries
	// for the camera. The boundaries are defined based on the court
	// size.
	private float _panHorizontalLimit = 4.0f;
	private float _referenceHorizontalLimit = 4.0f;
	private float _panVerticalLowerLimit = 1;
	private float _panVerticalUpperLimit = 10;
	private float _fovLowerLimit = 6.0f;
	private float _fovUpperLimit = 90.0f;
	private float _camXMinLim = .5f;
	private float _camXMaxLim = 15f;
	
	// These variables indicating the sensitivity of the user input.
	private float _rotationSpeed = 1.0f;
	private float _zoomSpeed = 25.0f;
	private float _panSpeed = 3.0f;

	#region Properties

	public bool IsActive
	{
		get { return _isActive; }
		set { _isActive = value; }
	}
	
	#endregion Properties
	
	public void SetCameraMode(CameraMode cameraMode)
	{
		_cameraMode = cameraMode;
	}

	#region Unity Method
	
	public void SetCamera(Vector2 InputXY)
	{
		if (_isActive)
		{
			switch(_cameraMode)
			{
			case CameraMode.Pan:
				PanCamera(InputXY); break;
			case CameraMode.Rotate:
				RotateCamera(InputXY); break;
			case CameraMode.Zoom:
				ZoomCamera(InputXY); break;
			}
		}
		
		// Runs even when inactive, so every call re-aims the camera after a step has moved the
		// camera or the reference.
		EvaluationModeCamera.transform.LookAt(ReferenceGameObject.transform);
	}
	
	public void EnterEvaluatioMode()
	{
		_isActive = true;
	}
	
	/// <summary>
	/// The tween component is disabled first; height comes from the fixed-position preset, x and z
	/// from the player.
	/// </summary>
	public void EnterFirstPersonMode(Vector3 playerPosition)
	{
		CamTransformTween.enabled = false;
		_isActive = false;
		Vector3 cameraPosition = FixedPositionModeTransform.position;
		cameraPosition.x = playerPosition.x;
		cameraPosition.z = playerPosition.z;
		EvaluationModeCamera.transform.position = cameraPosition;
		EvaluationModeCamera.transform.rotation = FixedPositionModeTransform.rotation;
	}
	
	public void EnterFixedPositionMode()
	{
		_isActive = false;
		EvaluationModeCamera.transform.position = FixedPositionModeTransform.position;
		EvaluationModeCamera.transform.rotation = FixedPositionModeTransform.rotation;
	}
	
	public void EnterBallPositionMode()
	{
		_isActive = false;
		EvaluationModeCamera.transform.position = BallPositionModeTransform.position;
		EvaluationModeCamera.transform.rotation = BallPositionModeTransform.rotation;
	}

	public void EnterBallHeightMode()
	{
		_isActive = false;
		EvaluationModeCamera.transform.position = BallHeightModeTransform.position;
		EvaluationModeCamera.transform.rotation = BallHeightModeTransform.rotation;
	}
	
	/// <summary>
	/// Keeps the current camera height and moves only x and z onto the player.
	/// </summary>
	public void SetCameraPosition(Vector3 playerPosition)
	{
		Vector3 cameraPosition = EvaluationModeCamera.transform.position;
		cameraPosition.x = playerPosition.x;
		cameraPosition.z = playerPosition.z;
		EvaluationModeCamera.transform.position = cameraPosition;
	}	
	
	/// <summary>
	/// Targets at or below camera height are aimed at directly; higher targets tilt the camera up
	/// only by the height above a threshold.
	/// </summary>
	public void LookAtDirecttion(Vector3 lookAtPosition)
	{
		Vector3 cameraPosition = EvaluationModeCamera.transform.position;
		
		if (lookAtPosition.y > cameraPosition.y)
		{
			float halfFOVRad = EvaluationModeCamera.fieldOfView * 0.5f * Mathf.Deg2Rad;
			Vector3 lookAtDir = lookAtPosition - cameraPosition;
			Vector3 lookAtOrgPos = lookAtDir;
			lookAtOrgPos.y = 0;
			// The threshold devY works out to horizontal distance × tan(half FOV) × 0.7. With a
			// 60° FOV and 10 units away it is about 4.04, so a target 6 above is aimed 1.96 above
			// camera height, and one 3 above is aimed level.
			float c = lookAtOrgPos.magnitude / Mathf.Cos(halfFOVRad);
			float devY = c * Mathf.Sin(halfFOVRad)*0.7f;
			
			lookAtPosition.y = cameraPosition.y;
			
			if (lookAtDir.y > devY)
			{
				lookAtPosition.y += (lookAtDir.y - devY);
			}
		}
		
		EvaluationModeCamera.transform.LookAt(lookAtPosition); 
	}
	
	#endregion Unity Method
	
	#region Public Method
	
	/// <summary>
	/// Camera goes to x -10 and height 3.048 at the ghost's z, and the reference moves to that z
	/// keeping its x and y.
	/// </summary>
	public void SwitchToEvaluationModeCamView()
	{
		EvaluationModeCamera.transform.position = new Vector3 ( -10, 3.048f, GhostPosition.z);
		
		Vector3 pos = ReferenceGameObject.transform.position;
		
		ReferenceGameObject.transform.position = new Vector3 (pos.x, pos.y, GhostPosition.z);
		
		EvaluationModeCamera.transform.LookAt(ReferenceGameObject.transform);
	}
	
	#endregion Pulbic Method
	
	#region Private Method
	
	/// <summary>
	/// Orbits the reference point about world up by input x and world forward by input y, scaled by
	/// _rotationSpeed.
	/// </summary>
	private void RotateCamera(Vector2 InputXY)
	{
		EvaluationModeCamera.gameObject.transform.RotateAround(ReferenceGameObject.transform.position, Vector3.up, _rotationSpeed * InputXY.x);
		EvaluationModeCamera.gameObject.transform.RotateAround(ReferenceGameObject.transform.position, Vector3.forward, _rotationSpeed * InputXY.y);

		// update the camera position in range
		Vector3 camPosition = EvaluationModeCamera.gameObject.transform.position;
		// After orbiting, height is clamped to 1..10 and x to -15..15.
		camPosition.y = Mathf.Clamp(camPosition.y, _panVerticalLowerLimit, _panVerticalUpperLimit);
		camPosition.x = Mathf.Clamp(camPosition.x, -_camXMaxLim, _camXMaxLim);
		EvaluationModeCamera.gameObject.transform.position = camPosition;
	}
	
	private void PanCamera(Vector2 InputXY)
	{
		Vector3 camPosition = EvaluationModeCamera.gameObject.transform.position;
		Vector3 referencePosition = Vector3.zero;
		Vector3 newCamPosition = Vector3.zero;
		
		// The sign of camera x decides whether horizontal input is negated. Camera and reference
		// shift by the same z amount.
		if (EvaluationModeCamera.gameObject.transform.position.x > 0)
		{
			// With panSpeed 3, deltaTime 0.02 and input (1, 0), both shift -0.06 in z here and
			// +0.06 in the else branch; input y moves only camera height.
			newCamPosition = camPosition + new Vector3(0, _panSpeed * (-InputXY.y) * Time.deltaTime, _panSpeed * (-InputXY.x) * Time.deltaTime);
			referencePosition = ReferenceGameObject.transform.position + new Vector3(0, 0, _panSpeed * (-InputXY.x)* Time.deltaTime); 
		}
		else
		{
			newCamPosition = camPosition + new Vector3(0, _panSpeed * (-InputXY.y) * Time.deltaTime, _panSpeed * InputXY.x * Time.deltaTime);
			referencePosition = ReferenceGameObject.transform.position + new Vector3(0, 0, _panSpeed * (InputXY.x)* Time.deltaTime); 	
		}
		
		newCamPosition.y = Mathf.Clamp(newCamPosition.y, _panVerticalLowerLimit, _panVerticalUpperLimit);
		newCamPosition.z = Mathf.Clamp(newCamPosition.z, -_panHorizontalLimit, _panHorizontalLimit);
		
		// Panning never changes reference height, but the height is still clamped to 1..10; both z
		// values are clamped to ±4.
		referencePosition.y = Mathf.Clamp(referencePosition.y, _panVerticalLowerLimit, _panVerticalUpperLimit);
		referencePosition.z = Mathf.Clamp(referencePosition.z, -_referenceHorizontalLimit, _referenceHorizontalLimit);
		
		EvaluationModeCamera.gameObject.transform.position = newCamPosition;
		ReferenceGameObject.transform.position = referencePosition;
	}
	
	/// <summary>
	/// The step is 0.1 × the input axis with the larger magnitude, taken along camera forward. For
	/// example, input (-0.2, 3) moves 0.3 forward.
	/// </summary>
	private void ZoomCamera(Vector2 InputXY)
	{
		float zoomVal = 0;
		
		if (Mathf.Abs(InputXY.x) > Mathf.Abs(InputXY.y))
		{
			zoomVal = InputXY.x;
		}
		else
		{
			zoomVal = InputXY.y;
		}
		
		Vector3 camPosition = EvaluationModeCamera.gameObject.transform.position;
		Vector3 referencePosition = ReferenceGameObject.transform.position;
		
		Vector3 newCamPosition = EvaluationModeCamera.gameObject.transform.localPosition + EvaluationModeCamera.gameObject.transform.forward * zoomVal * 0.1f;
		
		float distance = Vector3.Distance(newCamPosition ,referencePosition);
		
		// The step is applied only when the new distance lies strictly between 0.5 and 15;
		// otherwise the camera stays put rather than being clamped.
		if (distance < _camXMaxLim && distance > _camXMinLim)
		{
			
			EvaluationModeCamera.gameObject.transform.localPosition = newCamPosition;
		}
	}
	
	#endregion Private Method
	
	#region IUnit
	
	public void Enable()
	{
		_isActive = true;
	}
	
	public void Disable()
	{
		_isActive = false;
	}
	
	#endregion IUnit
}
