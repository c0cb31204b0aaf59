/*
 * Moves the player's transform every frame while running, with each step scaled by the slow-motion
 * time scale. For the Set, Hit, Block and side-walk states it sets height from animator curve
 * parameters, and for Hit and Block it also sets forward or sideways travel and a turn. A
 * move-to-position request is walked as two straight legs in local space: the larger of the
 * forward and sideways offsets first, then the other. Each leg starting tells the agent to play a
 * move, and the end of the last leg sets the agent idle and raises MoveToPositionCompleted.
 * Callers set the jump and travel values before the state change, and ChangeState records the
 * start point.
 */
using UnityEngine;
using System;

public class PlayerLocomotionController : MonoBehaviour
{
	public  Animator            PlayerAnimator;
	public  PlayerAgent         Agent;
	
	/// <summary>
	/// Starts false, so nothing moves and MoveToPosition is ignored until Init.
	/// </summary>
	protected bool      _isRunning;
	private   float		_timeScale = 1.0f;
	/// <summary>
	/// Peak hop height during WalkLeft and WalkRight, scaled by the animator curve.
	/// </summary>
	private   float		_locomotionJumpHeight = 0.1f;
	
	/// <summary>
	/// Units per second for the current leg, chosen again at the start of every leg.
	/// </summary>
	private   float           _locomotionSpeed = BelvaZoCommon.kLocomotionSpeedStage1;
	
	// _target displacement to be travelled until the requested position is reached 	
	private   float           _targetSideOffset;
	private   float           _targetForwardOffset;

	/// <summary>
	/// Distance already covered on each leg, counted from zero at each MoveToPosition.
	/// </summary>
	private   float			_currentSideOffset;
	private   float			_currentForwardOffset;

	protected Vector3	     _locomotionDelta = Vector3.zero;
	
	protected PlayerState	_playerState; 
	
	// Flags to incidated if locomotion is in progress
	private   bool      _isMovingForward;
	private   bool      _isMovingSideways;

	// Flags to indicate if locomotion is required
	private  bool     _isForwardMoveRequired;
	private  bool     _isSidewaysMoveRequired;
	
	// Pick related info
	private  bool     _jumpForSet;
	private  float    _groundHeight;
	private  float    _setJumpHeight;
	
	private float    _hitJumpHeight;
	private float    _hitMoveDistance;
	
	private float   _blockJumpHeight;
	private float   _blockMoveDistance;
	/// <summary>
	/// When true, every leg uses a fixed speed of 4 and an animation multiplier of 2, whatever the
	/// distance.
	/// </summary>
	private bool    _isUserControlled;
	
	/// <summary>
	/// The Hit and Block positions are rebuilt from these start points every frame instead of being
	/// added to, so the travel cannot drift.
	/// </summary>
	private Vector3 _hitStartPosition;
	private Vector3 _blockStartPosition;
	/// <summary>
	/// Turn in degrees about the vertical axis at full curve value.
	/// </summary>
	private float   _blockRotationAngle;

	public  event   EventHandler<EventArgs>  MoveToPositionCompleted;
	
	#region PUBLIC_INTERFACE
	public bool JumpForSet
	{
		get { return _jumpForSet; }
		set { _jumpForSet = value; }
	}
	
	public float SetJumpHeight
	{
		get { return _setJumpHeight; }
		set { _setJumpHeight = value; }
	}
	
	public float HitJumpHeight
	{
		get { return _hitJumpHeight; }
		set { _hitJumpHeight = value; }
	}
	
	public float HitMoveDistance
	{
		get { return _hitMoveDistance; }
		set { _hitMoveDistance = value; }
	}
	
	public float BlockJumpHeight
	{
		get { return _blockJumpHeight; }
		set { _blockJumpHeight = value; }
	}
	
	public float BlockMoveDistance
	{
		get { return _blockMoveDistance; }
		set { _blockMoveDistance = value; }
	}

	public float BlockRotationAngle
	{
		get { return _blockRotationAngle; }
		set { _blockRotationAngle = value; }
	}
	
	#endregion
	
	// Use this for initialization
	void Start () 
	{
		// The ground height is read once here. It is the base for every jump formula below.
		_groundHeight = CourtHelper.GetSharedCourtHelper().GetGroundHeight();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isRunning == false)
			return;

		// For example, a time scale of 0.5 halves the distance a leg advances per frame.
		LocomotionStep(Time.deltaTime * _timeScale);
	}
	
	#region LOCOMOTION_INTERFACE
	// -----------------------------------------------------------------------------
	public virtual void Init()
	{	
		_playerState = PlayerState.Idle;
		_isRunning = true;
	}
	
	public virtual void Pause()
	{	
		_isRunning = false;
	}
	
	public virtual void Resume()
	{	
		_isRunning = true;
	}
	
	public virtual void Reset()
	{	
		// Leg flags are cleared without raising MoveToPositionCompleted. The animator's rotation
		// is restored because a block may have left it turned.
		_timeScale = 1.0f;
		
		_isMovingForward = false;
		_isMovingSideways = false;
		_isSidewaysMoveRequired = false;
		_isForwardMoveRequired = false;


		PlayerAnimator.transform.localRotation = Quaternion.identity;
		_playerState = PlayerState.Idle;
		_isRunning = true;
	}
	
	public virtual void EnterSlowMotion()
	{	
		_timeScale = BelvaZoCommon.kSlowMotionTimeScale;
	}
	
	public virtual void ExitSlowMotion()
	{	
		_timeScale = 1.0f;
	}
	
	public virtual void ChangeState(PlayerState fromState, PlayerState toState)
	{
		// Start positions are captured only on entry to Block or Hit, and the Block and Hit steps
		// then measure from them.
		_playerState = toState;
		
		if(toState == PlayerState.Block)
		{
			_blockStartPosition = transform.position;
		}

		if(toState == PlayerState.Hit)
		{
			_hitStartPosition = transform.position;
		}
	}
	
	public virtual void MoveToPosition(Vector3 position, bool isUserControlled = false)
	{
		// Requests made while paused are dropped, not queued.
		if(_isRunning == false)
			return;
			
		_isMovingSideways = false;
		_isMovingForward = false;
		_isForwardMoveRequired = false;
		_isSidewaysMoveRequired = false;
		_isUserControlled = isUserControlled;

		// The target in local space: z is the distance along forward and x the distance along
		// right from the current position.
		Vector3 locationDisplacement = transform.InverseTransformPoint(position);
		_currentForwardOffset = 0.0f;
		_currentSideOffset = 0.0f;
		
		_targetForwardOffset = locationDisplacement.z;
		_targetSideOffset    = locationDisplacement.x;
		
		// Check if forward displacement is more then sideways displacement
		// Initialize forwards displacement movement first as its bigger of the two
		float absoluteForwardDisplacement = Mathf.Abs(_targetForwardOffset);
		float absoluteSideOffset = Mathf.Abs(_targetSideOffset);

		// Ties go forward first. For example, local (x=1, z=3) runs the forward leg of 3 and then
		// the sideways leg of 1.
		if(absoluteForwardDisplacement >= absoluteSideOffset)
		{	
			_isMovingForward = true;
			_isSidewaysMoveRequired = true;
			OnForwardMoveBegin(_targetForwardOffset);
		}
		else
		{	
			_isMovingSideways = true;
			_isMovingForward = false;
			_isForwardMoveRequired = true;
			_isSidewaysMoveRequired = false;
			OnSidewaysMoveBegin(_targetSideOffset);
		}
	}
	
	/// <summary>
	/// Cancels any legs and idles the agent without raising MoveToPositionCompleted.
	/// </summary>
	public void    StopMoveToPosition()
	{
		_isMovingSideways = false;
		_isMovingForward = false;
		_isForwardMoveRequired = false;
		_isSidewaysMoveRequired = false;
		Agent.DoIdle();
	}
	#endregion
	
	#region LOCOMOTION_HELPER_METHODS
	// Move transform to the next locomotion step
	protected virtual void LocomotionStep(float deltaTime)
	{
		// Handle jump while playing pick animation
		if(_playerState == PlayerState.Set)
		{
			if(JumpForSet)
			{
				// Only the height changes; x and z keep whatever the legs or other code set.
				Vector3 locationCorrection = transform.position;

				float jumpCurveValue = PlayerAnimator.GetFloat("FingeringStraightJumpCurve");
				if(jumpCurveValue > 0.1f)
				{
					float jumpHeight = _setJumpHeight * jumpCurveValue;
					locationCorrection.y = _groundHeight + jumpHeight;
					transform.position = locationCorrection;
				}
				else
				{
					locationCorrection.y = _groundHeight;
					transform.position = locationCorrection;
				}
			}
			
		}
		
		// Handle Jump while playing hit animation
		if(_playerState == PlayerState.Hit)
		{
			// For example, a HitMoveDistance of 2 with the move curve at 0.5 puts the player 1
			// unit ahead of the start, along the current forward axis.
			Vector3 position = _hitStartPosition;
			
			float hitJumpCurveValue = PlayerAnimator.GetFloat("SmashJumpCurve");
			if(hitJumpCurveValue > 0.1f)
			{
				position.y = _groundHeight + (_hitJumpHeight * hitJumpCurveValue);
			}
			else
			{
				position.y = _groundHeight;
			}
			
			float hitMoveCurveValue = PlayerAnimator.GetFloat("HitMoveCurve");
			if(hitMoveCurveValue > 0.1f)
			{
				position += transform.forward * (_hitMoveDistance * hitMoveCurveValue);
			}
			
			transform.position = position;
		}
		
		if(_playerState == PlayerState.Block)
		{
			Vector3 position = _blockStartPosition;
			
			float jumpCurveValue = PlayerAnimator.GetFloat("BlockStraightJumpCurve");
			if(jumpCurveValue > 0.1f)
			{
				position.y = _groundHeight + (_blockJumpHeight * jumpCurveValue);
			}
			else
			{
				position.y = _groundHeight;
			}
			
			float blockMoveCurveValue = PlayerAnimator.GetFloat("BlockMoveCurve");
			if(blockMoveCurveValue > 0.1f)
			{
				position += transform.right * (_blockMoveDistance * blockMoveCurveValue);
			}
			
			transform.position = position;
			
			
			// For example, a rotation angle of 90 with the curve at 0.5 turns the animator's
			// transform by 45 degrees. Below the threshold the rotation snaps back to identity.
			float blockRotationAngle = 0.0f;
			float rotationCurveValue = PlayerAnimator.GetFloat("BlockRotationCurve");
			if(rotationCurveValue > 0.1f)
			{
				blockRotationAngle = (rotationCurveValue * _blockRotationAngle);
				PlayerAnimator.transform.localRotation = Quaternion.Euler(0.0f, blockRotationAngle, 0.0f);
			}
			else
			{
					PlayerAnimator.transform.localRotation = Quaternion.identity;
			}
		}
		
		
		// WalkLeft and WalkRight use the same small hop, driven by one curve.
		if(_playerState == PlayerState.WalkLeft)
		{
			Vector3 locationCorrection = transform.position;

			float jumpCurveValue = PlayerAnimator.GetFloat("LocomotionJumpCurve");
			if(jumpCurveValue > 0.1f)
			{
				float jumpHeight = _locomotionJumpHeight * jumpCurveValue;
				locationCorrection.y = _groundHeight + jumpHeight;
				
				transform.position = locationCorrection;
			}
			else
			{
				locationCorrection.y = _groundHeight;
				transform.position = locationCorrection;
			}
		}
		
		if(_playerState == PlayerState.WalkRight)
		{
			Vector3 locationCorrection = transform.position;

			float jumpCurveValue = PlayerAnimator.GetFloat("LocomotionJumpCurve");
			if(jumpCurveValue > 0.1f)
			{
				float jumpHeight = _locomotionJumpHeight * jumpCurveValue;
				locationCorrection.y = _groundHeight + jumpHeight;
				transform.position = locationCorrection;
			}
			else
			{
				locationCorrection.y = _groundHeight;
				transform.position = locationCorrection;
			}
		}
		
		



		// When a forward leg finishes it sets _isMovingSideways, so the sideways leg takes its
		// first step in that same frame.
		if(_isMovingForward)
			ForwardMovementStep(deltaTime);
		
		if(_isMovingSideways)
			SidewaysMovementStep(deltaTime);
	}
	
	private void ForwardMovementStep(float deltaTime)
	{
		// The step is speed times deltaTime, signed toward the target. If the remaining distance
		// is within one step, the step moves exactly the remainder and ends the leg. For example,
		// target 3, current 2.9, speed 2 and deltaTime 0.1 give a step of 0.2, so it moves 0.1 and
		// stops.
		float sign = Mathf.Sign(_targetForwardOffset);
		float offset = _locomotionSpeed * deltaTime * sign;	

		
		float remainingDistance = _targetForwardOffset - _currentForwardOffset;
		
		if(Mathf.Abs(remainingDistance) <= Mathf.Abs(offset))
		{
			offset = remainingDistance;
			_isMovingForward = false;
			
			if(_isSidewaysMoveRequired)
			{
				_isSidewaysMoveRequired = false;
				_isMovingSideways = true;
				// The second leg starts from a side offset of zero, set in MoveToPosition, so it
				// covers the full sideways target.
				OnSidewaysMoveBegin(_targetSideOffset);
			}
			else
			{
				OnMoveToPositionCompleted();
			}
		}

		_currentForwardOffset += offset;
		
		// Movement follows the current forward axis, so turning the player during a leg bends its
		// path.
		transform.position = transform.position + (transform.forward * offset);
	}
	
	private void SidewaysMovementStep(float deltaTime)
	{
		// Mirrors ForwardMovementStep along the right axis.
		float sign = Mathf.Sign(_targetSideOffset);
		float offset = _locomotionSpeed * deltaTime * sign;	

		
		float remainingDistance = _targetSideOffset - _currentSideOffset;
		
		if(Mathf.Abs(remainingDistance) <= Mathf.Abs(offset))
		{
			offset = remainingDistance;
			_isMovingSideways = false;

			if(_isForwardMoveRequired)
			{
				_isForwardMoveRequired = false;
				_isMovingForward = true;
				// The forward leg runs second only when the sideways offset was strictly larger.
				OnForwardMoveBegin(_targetForwardOffset);
			}
			else
			{
				OnMoveToPositionCompleted();
			}
			
		}
		
		_currentSideOffset += offset;
		
		transform.position = transform.position + (transform.right * offset);
	}
	
	private void  OnForwardMoveBegin(float targetDisplacement)
	{	
		// Speed tiers come from the leg length: above the stage 2 limit is fastest with a
		// multiplier of 2, above the stage 1 limit is middle with 1.5, and otherwise the default
		// applies with 1.
		float absoluteForwardDisplacement = Mathf.Abs(targetDisplacement);
		float velocityMultiplier = 1.0f;
		
		// Set locomotion speed to the default
		_locomotionSpeed = BelvaZoCommon.kLocomotionSpeedStage1;
		
		if(_isUserControlled)
		{
			velocityMultiplier = 2.0f;
			_locomotionSpeed = 4.0f;
		}
		else
		{
			// Set appropriate velocity multipliers for animator playback
			// based on target displacement. Also need to re-calculate our
			// displacement speed per frame based on playback speed of running animation
			if(absoluteForwardDisplacement > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage2)
			{
				_locomotionSpeed = BelvaZoCommon.kLocomotionSpeedStage3;
				velocityMultiplier = 2.0f;
			}
			else if(absoluteForwardDisplacement > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage1)
			{
				_locomotionSpeed = BelvaZoCommon.kLocomotionSpeedStage2;
				velocityMultiplier = 1.5f;
			}
		}
		
		// Legs shorter than 0.2 still move the transform but start no move animation. The sign
		// chooses forward (0,1) or back (0,-1).
		if(absoluteForwardDisplacement >= 0.2f)
		{
			float sign = Mathf.Sign(targetDisplacement);
			Agent.Move(Vector2.up * sign, velocityMultiplier);
		}
	}
	
	private void OnSidewaysMoveBegin(float targetDisplacement)
	{	
		// Same speed tiers as OnForwardMoveBegin, for the sideways leg.
		float absoluteSidewaysDisplacement = Mathf.Abs(targetDisplacement);
		float velocityMultiplier = 1.0f;
		
		// Set locomotion speed to the default
		_locomotionSpeed = BelvaZoCommon.kLocomotionSpeedStage1;
		
		if(_isUserControlled)
		{
			velocityMultiplier = 2.0f;
			_locomotionSpeed = 4.0f;
		}
		else
		{
			// Set appropriate velocity multipliers for animator playback
			// based on target displacement. Also need to re-calculate our
			// displacement speed per frame based on playback speed of running animation
			if(absoluteSidewaysDisplacement > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage2)
			{
				_locomotionSpeed = BelvaZoCommon.kLocomotionSpeedStage3;
				velocityMultiplier = 2.0f;
			}
			else if(absoluteSidewaysDisplacement > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage1)
			{
				_locomotionSpeed = BelvaZoCommon.kLocomotionSpeedStage2;
				velocityMultiplier = 1.5f;
			}
		}
		
		// The sign chooses right (1,0) or left (-1,0).
		if(absoluteSidewaysDisplacement >= 0.2f)
		{
			float sign = Mathf.Sign(targetDisplacement);
			Agent.Move(Vector2.right * sign, velocityMultiplier);
		}
	}
	
	private void    OnMoveToPositionCompleted()
	{
		// The agent is set idle before listeners hear the move is complete.
		Agent.DoIdle();
		if(MoveToPositionCompleted != null)
			MoveToPositionCompleted(this, EventArgs.Empty);
	}
	#endregion
}
