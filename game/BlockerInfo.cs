/*
 * Holds the values that describe one block move: whether a block is needed, the jump height, the
 * time to finish the move, and the end position in world and normalized form. Each property reads
 * and writes its field with no checks.
 */
using UnityEngine;

public class BlockerInfo
{
	private bool    _needToBlock;
	private float   _jumpHeight;
	private float   _timeToCompleteLocomotion;
	private Vector3 _locomotionEndPosition;
	private Vector2 _locomotionEndPositionNormalized;
	
	public  bool    NeedToBlock
	{
		get { return _needToBlock; }
		set { _needToBlock = value; }
	}
	
	public  float   JumpHeight
	{
		get { return _jumpHeight; }
		set { _jumpHeight = value; }
	}
	
	public  float   TimeToCompleteLocomotion
	{
		get { return _timeToCompleteLocomotion; }
		set { _timeToCompleteLocomotion = value; }
	}
	
	public  Vector3 LocomotionEndPosition
	{
		get { return _locomotionEndPosition; }
		set { _locomotionEndPosition = value; }
	}
	
	/// <summary>
	/// The backing field is a Vector2, so Unity's implicit conversion keeps only x and y on set,
	/// and the getter returns z as 0.
	/// </summary>
	public  Vector3 LocomotionEndPositionNormalized
	{
		get { return _locomotionEndPositionNormalized; }
		set { _locomotionEndPositionNormalized = value; }
	}
}
