/*
 * Holds start and end points and heights for pass, set, hit and bounce moves, plus an ideal
 * receiving point, as plain settable values. No property validates or derives anything, so unset
 * points stay zero vectors.
 */
using UnityEngine;

public class BallPositionData {
	private Vector3 _passStartPosition;
	public Vector3 PassStartPosition {
		get { return _passStartPosition; }
		set { _passStartPosition = value; }
	}
	
	/// <summary>
	/// Pass and set store only a start point and a height. Hit stores both ends and a height, and
	/// bounce stores only an end point and a height.
	/// </summary>
	private float _passHeight;
	public float PassHeight {
		get { return _passHeight; }
		set { _passHeight = value; }
	}
	
	private Vector3 _setStartPosition;
	public Vector3 SetStartPosition {
		get { return _setStartPosition; }
		set { _setStartPosition = value; }
	}
	
	private float _setHeight;
	public float SetHeight {
		get { return _setHeight; }
		set { _setHeight = value; }
	}
	
	private Vector3 _hitStartPosition;
	public Vector3 HitStartPosition {
		get { return _hitStartPosition; }
		set { _hitStartPosition = value; }
	}
	
	private Vector3 _hitEndPosition;
	public Vector3 HitEndPosition {
		get { return _hitEndPosition; }
		set { _hitEndPosition = value; }
	}
	
	private float _hitHeight;
	public float HitHeight {
		get { return _hitHeight; }
		set { _hitHeight = value; }
	}
	
	private Vector3 _bounceEndPosition;
	public Vector3 BounceEndPosition {
		get { return _bounceEndPosition; }
		set { _bounceEndPosition = value; }
	}
	
	private float _bounceHeight;
	public float BounceHeight {
		get { return _bounceHeight; }
		set { _bounceHeight = value; }
	}
	
	private Vector3 _idealReceivingPosition;
	public Vector3 IdealReceivingPosition {
		get { return _idealReceivingPosition; }
		set { _idealReceivingPosition = value; }
	}
}
