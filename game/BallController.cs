/*
 * Moves and spins a ball object along one trajectory at a time, in fixed steps. A Do… call picks a
 * TrajectoryData from the assigned BallTrajectoryData and restarts the flight clock, and
 * FixedUpdate then advances the flight until progress reaches 1. Slow motion scales both the
 * progress and the spin. Visibility and layer are switched separately. BallTrajectoryData must be
 * set before any Do… call.
 */
using UnityEngine;

public class BallController : MonoBehaviour {
	private BallTrajectoryData _ballTrajectoryData;
	private TrajectoryData _trajectoryData;
	
	private bool _isMoving;
	private bool _isHit;
	private HitType _hitType = HitType.Attack;
	private float _flightTimeElapsed;
	private float _timeScale = 1;
	
	public GameObject BallGameObject;

	public BallTrajectoryData BallTrajectoryData {
		get { return _ballTrajectoryData; }
		set { _ballTrajectoryData = value; }
	}
	
	void Start () {
		BallGameObject.GetComponent<Renderer>().enabled = false;
	}
	
	void FixedUpdate () {
		if (_isMoving) {
			PlayMoveAnimation(Time.fixedDeltaTime);
		}
	}

	/// <summary>
	/// Each Do… method clears _isMoving first, picks the trajectory, zeroes the clock and sets
	/// _isMoving last. Only DoHit leaves _isHit true.
	/// </summary>
	public void DoOffensivePass() {
		_isMoving = false;
		_isHit = false;
		_trajectoryData = _ballTrajectoryData.PassTrajectoryData;
		_flightTimeElapsed = 0;
		_isMoving = true;
	}
	
	public void DoSet () {
		_isMoving = false;
		_isHit = false;
		_trajectoryData = _ballTrajectoryData.SetTrajectoryData;
		_flightTimeElapsed = 0;
		_isMoving = true;
	}
	
	public void DoHit(HitType hitType, bool canReceiveBall) {
		_isMoving = false;
		_trajectoryData = _ballTrajectoryData.IdealReceiveTrajectoryData;
		_flightTimeElapsed = 0;
		_isHit = true;
		_hitType = hitType;
		_isMoving = true;
	}
	
	public void DoBounce() {
		_isMoving = false;
		_isHit = false;
		_trajectoryData = _ballTrajectoryData.BounceTrajectoryData;
		_flightTimeElapsed = 0;
		_isMoving = true;
	}
	
	public void DoDensivePass() {
		_isMoving = false;
		_isHit = false;
		_trajectoryData = _ballTrajectoryData.DefensivePassTrajectoryData;
		_flightTimeElapsed = 0;
		_isMoving = true;
	}
	
	public void Reset() {
		_isMoving = false;
		_isHit = false;
		BallGameObject.layer = 0;
		BallGameObject.GetComponent<Renderer>().enabled = false;
	}
	
	void PlayMoveAnimation(float deltaTime) {
		if (_trajectoryData == null) {
			return;
		}
		
		// Example: with FlightTime 1.0, a 0.02 s step and scale 1, u grows by 0.02 per step and
		// the flight takes 50 steps. With FlightTime 0, u is infinite and is clamped to 1, so the
		// ball jumps to the end at once.
		_flightTimeElapsed += deltaTime * _timeScale;
		float u = _flightTimeElapsed / _trajectoryData.FlightTime;
		if (u >= 1) {
			u = 1;
			_isMoving = false;
		}
		
		Vector3 nextPosition;
		// Only an attack hit moves in a straight line; every other flight follows
		// TrajectoryHelper's curve at fraction u.
		if (_isHit && _hitType == HitType.Attack) {
			nextPosition = Vector3.Lerp(_trajectoryData.StartPosition, _trajectoryData.EndPosition, u);
		} else {
			nextPosition = TrajectoryHelper.GetSharedTrajectoryHelper().GetPointOnTrajectoryAtTime(_trajectoryData, u);
		}
		BallGameObject.transform.position = nextPosition;
		BallGameObject.transform.Rotate(Vector3.forward, 30 * _timeScale, Space.Self);
	}
	
	public void EnterSlowMotion() {
		_timeScale = BelvaZoCommon.kSlowMotionTimeScale;
	}
	
	public void ExitSlowMotion() {
		_timeScale = 1;
	}

	public void Show(Vector3 position) {
		BallGameObject.transform.position = position;
		BallGameObject.GetComponent<Renderer>().enabled = true;
	}
	
	public void Hide() {
		BallGameObject.GetComponent<Renderer>().enabled = false;
	}
	
	public void Stop() {
		_isMoving = false;
	}
	
	public void Pause() {
		_isMoving = false;
	}
	
	/// <summary>
	/// After a finished flight, Resume puts the ball back at the end point and stops it again in
	/// the same step, because u stays clamped at 1.
	/// </summary>
	public void Resume() {
		_isMoving = true;
	}
	
	public void SwitchToFirstPersonView() {
		BallGameObject.layer = 9;
	}
	
	public void SwitchToThirdPersonView() {
		BallGameObject.layer = 0;
	}
}
