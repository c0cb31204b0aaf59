/*
 * Holds one ball flight: start and end points, an initial velocity, an angle, a flight time and a
 * parabolic flag. BallController divides elapsed time by FlightTime to get progress from 0 to 1.
 */
using UnityEngine;

public class TrajectoryData {
	private Vector3 _startPosition;
	public Vector3 StartPosition {
		get { return _startPosition; }
		set { _startPosition = value; }
	}
	
	private Vector3 _endPosition;
	public Vector3 EndPosition {
		get { return _endPosition; }
		set { _endPosition = value; }
	}
	
	private float _initialVelocity;
	public float InitialVelocity {
		get { return _initialVelocity; }
		set { _initialVelocity = value; }
	}
	
	private float _trajectoryAngle;
	public float TrajectoryAngle {
		get { return _trajectoryAngle; }
		set { _trajectoryAngle = value; }
	}
	
	/// <summary>
	/// This is scaled time for the whole flight; a value of 0 makes BallController land the ball at
	/// the end on its first step.
	/// </summary>
	private float _flightTime;
	public float FlightTime {
		get { return _flightTime; }
		set { _flightTime = value; }
	}
	
	private bool _isParabolic;
	public bool IsParabolic {
		get { return _isParabolic; }
		set { _isParabolic = value; }
	}
}
