/*
 * Runs one player's behaviour as a command-then-commit state machine around a Behave tree. Public
 * commands such as Move, Pass, Set, Hit and Block only record a desired state; Set, Hit and Block
 * also record an animator index. The tree built in Init is ticked from FixedUpdate at up to 60 Hz.
 * The Check/Init/Tick action handlers compare against the desired state, commit it to State, and
 * so raise PlayerStateChanged. Timed actions measure their length on a PausableTimer and fall back
 * to Idle. Until Init runs, FixedUpdate and every command do nothing.
 */
using UnityEngine;
using System;
using Behave.Runtime;

public class PlayerAgent : MonoBehaviour, IAgent {
	
	// 60 FPS
	private const float kAIDesiredFps = 60f;

	/** Pass 상수 */
	public const float kPassDuration = 1.667f;  // Ball Footlat - 25
	public const float kTimeToReachForBallInPass = 0.9f;  // Ball Footlat - 15
	public const float kTimeToReachForBallInDefensivePass = 0.5f;  // Ball Footlat - 9

	/** Set 상수 */
	private const float kSetDuration = 1.167f;  // Ball Two_Hand_Net - 15
	private const float kJumpSetDuration = 1.200f;  // Ball Two_Hand_Jump_Peak - 20
	private const float kBackSetDuration = 1.167f;  // Ball Two_Hand_Net - 15
	/// <summary>
	/// The type setter copies each reach time into the matching _timeToReachForBallIn… field, so
	/// the public getters report the value for the current type.
	/// </summary>
	private const float kTimeToReachForBallInSet = 0.7666f;  // Ball Two_Hand_Net - 10
	private const float kTimeToReachForBallInJumpSet = 0.7666f;  // Ball Two_Hand_Jump_Peak - 14
	private const float kTimeToReachForBallInBackSet = 0.7333f;  // Ball Two_Hand_Net - 11

	/** Hit 상수 */
	private const float kHitDuration = 1.800f;  // Ball Two_Hand_Net - 40
	private const float kOneHandedTipHitDuration = 2.033f;  // Ball One_Hand_Net - 50
	private const float kTwoHandedTipHitDuration = 1.8f;  // Ball Two_Hand_Net - 40
	private const float kRollHitDuration = 1.8f;  // Ball Two_Hand_Net - 40
	private const float kTimeToReachForBallInHit = 1.066f;  // Ball Two_Hand_Net - 23
	private const float kTimeToReachForBallInOneHandedTipHit = 1.133f;  // Ball One_Hand_Net - 26
	private const float kTimeToReachForBallInTwoHandedTipHit = 1.066f;  // Ball Two_Hand_Net - 23
	private const float kTimeToReachForBallInRollHit = 1.066f;  // Ball Two_Hand_Net - 25

	/** Block 상수 */
	private const float kBlockDuration = 0.867f;  // Ball Block_Net - 15 = 0.5, Block_type_1_Net - 17 = 0.567
	/// <summary>
	/// Both approach directions share this duration and reach time; only the animator BlockIndex, 1
	/// or 2, tells them apart.
	/// </summary>
	private const float kBlockWithApproachDuration = 2.833f;  // Ball Block_Net - 15 = 0.5, (LeftBlock - 27 = 0.9f, RightBlock - 32 = 1.066f)
	private const float kTimeToReachForBallInBlock = 0.333f;  // Ball Block_Net - 11
	private const float kTimeToReachForBallInBlockWithApproach = 1.733f;  // Ball Block_Net - 11

	/** Member variables. */
	protected PlayerState _state;
	/// <summary>
	/// Holds what commands ask for, while State holds what the actions have committed. Timed
	/// actions write Idle back here when their duration runs out.
	/// </summary>
	protected PlayerState _desiredState;
	/// <summary>
	/// The same object is refilled on every change, so subscribers must copy FromState and ToState
	/// if they keep them. It is null until Init, so setting State before Init throws.
	/// </summary>
	protected PlayerStateChangedEventArgs _cachedStateChangedEventArgs;
	/// <summary>
	/// Stays false until Init and while paused; FixedUpdate and every command check it first.
	/// </summary>
	protected bool _isRunning;

	private float _preferredTickInterval;
	private float _elapsedInterval;
	
	protected Tree[] _tree;
	
	/// <summary>
	/// Init creates it only if it is missing, and ResetAgent keeps it. Its Time is the clock for
	/// all the state-enter stamps and durations below.
	/// </summary>
	protected PausableTimer _timer;
	private Animator _playerAnimator;
	private PlayerAnimationController _playerAnimationController;
	public PlayerController PlayerController;
	
	/** Pass 멤버 */
	private float _passStateEnterTime;
	/** Set 멤버 */
	private SetType _setType = SetType.Set;
	private float _setStateEnterTime;
	/** Hit 멤버 */
	private HitType _hitType = HitType.Attack;
	private float _hitStateEnterTime;
	/** Block 멤버 */
	private BlockType _blockType = BlockType.Block;
	private float _blockStateEnterTime;

	/** AI에서 참조하는 Variable. */
	private float _setDuration = kSetDuration;  // Ball catch duration
	/// <summary>
	/// The initial values match the default types Set, Attack and Block, so durations and reach
	/// times agree with the types even if no type setter is ever called.
	/// </summary>
	private float _timeToReachForBallInSet = kTimeToReachForBallInSet;

	private float _hitDuration = kHitDuration;
	private float _timeToReachForBallInHit = kTimeToReachForBallInHit;

	private float _blockDuration = kBlockDuration;
	private float _timeToReachForBallInBlock = kTimeToReachForBallInBlock;


	/** Publish Event. */
	public event EventHandler<PlayerStateChangedEventArgs> PlayerStateChanged;
	
	
	/** Properties. */
	public PlayerState State {
		get {
			return _state;
		}
		// Assigning the current state again does nothing. The event fires before _state changes,
		// so a handler that reads State still sees FromState.
		set {
			if (_state != value) {
				_cachedStateChangedEventArgs.FromState = _state;
				_cachedStateChangedEventArgs.ToState = value;
				OnPlayerStateChanged(_cachedStateChangedEventArgs);
				
				_state = value;
			}
		}
	}

	/// <summary>
	/// Set the type before calling Set(): this setter fixes the duration and reach time, and Set()
	/// writes SetIndex from the type. JumpSet gives 1.2 and 0.7666; BackSet keeps duration 1.167
	/// with reach 0.7333. A value that matches no case leaves both unchanged.
	/// </summary>
	public SetType SetType {
		get { return _setType; }
		set {
			_setType = value;
			switch (_setType) {
				case SetType.Set:
					_setDuration = kSetDuration;
					_timeToReachForBallInSet = kTimeToReachForBallInSet;
					break;
				case SetType.JumpSet:
					_setDuration = kJumpSetDuration;
					_timeToReachForBallInSet = kTimeToReachForBallInJumpSet;
					break;
				case SetType.BackSet:
					_setDuration = kSetDuration;
					_timeToReachForBallInSet = kTimeToReachForBallInBackSet;
					break;
			}
		}
	}
	
	public HitType HitType {
		get { return _hitType; }
		// Works the same way as SetType. OneHandedTip gives duration 2.033 and reach 1.133;
		// Attack, TwoHandedTip and RollShot all take 1.8 and 1.066.
		set {
			_hitType = value;
			switch (_hitType) {
				case HitType.Attack:
					_hitDuration = kHitDuration;
					_timeToReachForBallInHit = kTimeToReachForBallInHit;
					break;
				case HitType.OneHandedTip:
					_hitDuration = kOneHandedTipHitDuration;
					_timeToReachForBallInHit = kTimeToReachForBallInOneHandedTipHit;
					break;
				case HitType.TwoHandedTip:
					_hitDuration = kTwoHandedTipHitDuration;
					_timeToReachForBallInHit = kTimeToReachForBallInTwoHandedTipHit;
					break;
				case HitType.RollShot:
					_hitDuration = kRollHitDuration;
					_timeToReachForBallInHit = kTimeToReachForBallInRollHit;
					break;
			}
		}
	}

	public BlockType BlockType {
		get { return _blockType; }
		// Block gives 0.867 and 0.333; either approach side gives 2.833 and 1.733.
		set {
			_blockType = value;
			switch (_blockType) {
				case BlockType.Block:
					_blockDuration = kBlockDuration;
					_timeToReachForBallInBlock = kTimeToReachForBallInBlock;
					break;
				case BlockType.BlockWithApproachLeft:
					_blockDuration = kBlockWithApproachDuration;
					_timeToReachForBallInBlock = kTimeToReachForBallInBlockWithApproach;
					break;
				case BlockType.BlockWithApproachRight:
					_blockDuration = kBlockWithApproachDuration;
					_timeToReachForBallInBlock = kTimeToReachForBallInBlockWithApproach;
					break;
			}
		}
	}
	
	public float TimeToReachForBallInSet {
		get { return _timeToReachForBallInSet; }
	}
	
	public float TimeToReachForBallInHit {
		get { return _timeToReachForBallInHit; }
	}

	public float TimeToReachForBallInBlock {
		get { return _timeToReachForBallInBlock; }
	}
	
	public float SetDuration {
		get { return _setDuration; }
	}
	
	protected void OnPlayerStateChanged(PlayerStateChangedEventArgs args) {
		EventHandler<PlayerStateChangedEventArgs> eventHandler = PlayerStateChanged;
		if (eventHandler != null) {
			eventHandler(this, args);
		}
	}
	
	/// <summary>
	/// Set, Hit and Block write to _playerAnimator, so they need Start to have run.
	/// </summary>
	void Start() {
		_playerAnimationController = this.PlayerController.AnimationController;
		_playerAnimator = this.PlayerController.AnimationController.PlayerAnimator;
	}
	
	protected virtual void FixedUpdate() {
		if (!_isRunning) {
			return;
		}

		// The timer advances on every fixed step, including steps without an AI tick, so action
		// durations follow fixed-step time rather than the tick rate.
		_timer.Step(Time.fixedDeltaTime);
		
		_elapsedInterval += Time.fixedDeltaTime;
		if (_elapsedInterval >= _preferredTickInterval) {
			// Resetting to 0 instead of subtracting drops the leftover time. With a 0.02 s step
			// every step ticks, since 0.02 ≥ 0.0167. With a 0.01 s step the sum reaches 0.02 only
			// on every second step, giving 50 ticks per second instead of 60.
			_elapsedInterval = 0;
			AIUpdate();
		}
	}
	
	protected virtual void AIUpdate() {
		foreach (Tree tree in this._tree) {
			tree.Tick();
		}
	}
	
	/// <summary>
	/// Calling Init again replaces the tree but keeps the timer. States are written to the fields,
	/// not through State, so no PlayerStateChanged event fires.
	/// </summary>
	public virtual void Init() {
		_tree = new Tree[1];
		_tree[0] = BLPlayerBehavior.InstantiateTree(BLPlayerBehavior.TreeType.Player, this);
		
		if (_timer == null) {
			_timer = new PausableTimer();
		}

		_cachedStateChangedEventArgs = new PlayerStateChangedEventArgs(PlayerState.Idle, PlayerState.Idle);
		
		_preferredTickInterval = 1.0f / kAIDesiredFps;
		_desiredState = PlayerState.Idle;
		_state = PlayerState.Idle;
		_elapsedInterval = 0;
		_isRunning = true;
	}
	
	/// <summary>
	/// Needs Init first for _tree and _timer. Like Init, it sets Idle without raising
	/// PlayerStateChanged, and it sets _isRunning even if Pause was called.
	/// </summary>
	public virtual void ResetAgent() {
		foreach (Tree tree in this._tree) {
			tree.Reset();
		}
		
		_timer.Reset();
		
		_desiredState = PlayerState.Idle;
		_state = PlayerState.Idle;
		_elapsedInterval = 0;
		_isRunning = true;
	}
	
	/// <summary>
	/// Stops timer stepping and AI ticks, and makes every command return early, so commands given
	/// while paused are dropped, not queued.
	/// </summary>
	public virtual void Pause() {
		_isRunning = false;
	}
	
	/// <summary>
	/// Calling this before Init lets FixedUpdate step a null _timer.
	/// </summary>
	public virtual void Resume() {
		_isRunning = true;
	}

	/**
	 * Walk
	 */
	public virtual void Move(Vector2 moveDirection, float animationSpeed) {
		if (!_isRunning) {
			return;
		}
		
		PlayerState desiredState = PlayerState.Idle;
		
		float absMoveDirectionX = Mathf.Abs(moveDirection.x);
		float absMoveDirectionY = Mathf.Abs(moveDirection.y);
		// The larger axis wins. A tie, including the zero vector, goes to the vertical branch,
		// where y ≤ 0 means WalkBack. Example: (0.9, 0.2) gives WalkRight, (0.3, -0.8) gives
		// WalkBack, and (0, 0) gives WalkBack.
		if (absMoveDirectionX > absMoveDirectionY) {
			if (moveDirection.x > 0) {
				desiredState = PlayerState.WalkRight;
			} else {
				desiredState = PlayerState.WalkLeft;
			}
		} else {
			if (moveDirection.y > 0) {
				desiredState = PlayerState.WalkFront;
			} else {
				desiredState = PlayerState.WalkBack;
			}
		}
		
		// The speed is stored at once, before any state change; Animate reads it the next time it
		// enters a walk state.
		_playerAnimationController.LocomotionAnimationSpeed = animationSpeed;
		_desiredState = desiredState;
	}
	
	public void DoIdle() {
		if (!_isRunning) {
			return;
		}

		_desiredState = PlayerState.Idle;
	}
	
	// Pass, Set, Attack, Locomotion

	public virtual void Pass() {
		if (!_isRunning) {
			return;
		}
		
		_desiredState = PlayerState.Pass;
	}
	
	public virtual void DefensivePass() {
		if (!_isRunning) {
			return;
		}
		
		_desiredState = PlayerState.DefensivePass;
	}
	
	public virtual void Set() {
		if (!_isRunning) {
			return;
		}

		// SetIndex 0, 1 or 2 follows SetType; the SetType setter has already fixed the duration.
		switch (_setType) {
			case SetType.Set:
				_playerAnimator.SetFloat("SetIndex", 0);
				break;
			case SetType.JumpSet:
				_playerAnimator.SetFloat("SetIndex", 1);
				break;
			case SetType.BackSet:
				_playerAnimator.SetFloat("SetIndex", 2);
				break;
		}

		_desiredState = PlayerState.Set;
	}
	
	public virtual void Hit() {
		if (!_isRunning) {
			return;
		}

		switch (_hitType) {
			case HitType.Attack:
				_playerAnimator.SetFloat("HitIndex", 0);
				break;
			case HitType.OneHandedTip:
				_playerAnimator.SetFloat("HitIndex", 1);
				break;
			case HitType.TwoHandedTip:
				_playerAnimator.SetFloat("HitIndex", 2);
			break;
		case HitType.RollShot:
				_playerAnimator.SetFloat("HitIndex", 3);
				break;
		}
		
		_desiredState = PlayerState.Hit;
	}
	
	public virtual void Block() {
		if (!_isRunning) {
			return;
		}

		switch (_blockType) {
			case BlockType.Block:
				_playerAnimator.SetFloat("BlockIndex", 0);
				break;
			case BlockType.BlockWithApproachLeft:
				_playerAnimator.SetFloat("BlockIndex", 1);
				break;
			case BlockType.BlockWithApproachRight:
				_playerAnimator.SetFloat("BlockIndex", 2);
				break;
		}
		
		_desiredState = PlayerState.Block;
	}
	
	/// <summary>
	/// Only the timer's TimeScale changes here. The ball and the animation controller have their
	/// own slow-motion calls, which use the same BelvaZoCommon.kSlowMotionTimeScale.
	/// </summary>
	public virtual void EnterSlowMotion() {
		_timer.TimeScale = BelvaZoCommon.kSlowMotionTimeScale;
	}

	public virtual void ExitSlowMotion() {
		_timer.TimeScale = 1;
	}
	
	/// <summary>
	/// IAgent fallback that does nothing and reports Running.
	/// </summary>
	public virtual BehaveResult Tick(Tree sender) {
		return BehaveResult.Running;
	}
	
	public virtual void Reset(Tree sender) {
	}

	/// <summary>
	/// Returns the first ID; an empty array throws IndexOutOfRangeException.
	/// </summary>
	public virtual int SelectTopPriority(Tree sender, params int[] IDs) {
		return IDs[0];
	}
	
	/** AI Actions. */
	
	// Idle
	
	public BehaveResult TickCheckIdleAction(Tree sender) {
		// Every action below uses three handlers. TickCheck… succeeds only when the desired state
		// matches, Init… commits that state to State, and Tick… stays Running until the desired
		// state changes and then fails.
		if (this._desiredState == PlayerState.Idle) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitIdleAction(Tree sender) {
		State = PlayerState.Idle;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickIdleAction(Tree sender) {
		if (this._desiredState != PlayerState.Idle) {
			return BehaveResult.Failure;
		}
		
		return BehaveResult.Running;
	}

	// Walk Front

	public BehaveResult TickCheckWalkFrontAction(Tree sender) {
		if (this._desiredState == PlayerState.WalkFront) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitWalkFrontAction(Tree sender) {
		// Walks and Idle have no timeout; they last until a command changes _desiredState.
		State = PlayerState.WalkFront;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickWalkFrontAction(Tree sender) {
		if (this._desiredState != PlayerState.WalkFront) {
			return BehaveResult.Failure;
		}
		
		return BehaveResult.Running;
	}

	// Walk Left

	public BehaveResult TickCheckWalkLeftAction(Tree sender) {
		if (this._desiredState == PlayerState.WalkLeft) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitWalkLeftAction(Tree sender) {
		State = PlayerState.WalkLeft;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickWalkLeftAction(Tree sender) {
		if (this._desiredState != PlayerState.WalkLeft) {
			return BehaveResult.Failure;
		}
		
		return BehaveResult.Running;
	}

	// Walk Right

	public BehaveResult TickCheckWalkRightAction(Tree sender) {
		if (this._desiredState == PlayerState.WalkRight) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitWalkRightAction(Tree sender) {
		State = PlayerState.WalkRight;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickWalkRightAction(Tree sender) {
		if (this._desiredState != PlayerState.WalkRight) {
			return BehaveResult.Failure;
		}
		
		return BehaveResult.Running;
	}

	// Walk Back

	public BehaveResult TickCheckWalkBackAction(Tree sender) {
		if (this._desiredState == PlayerState.WalkBack) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitWalkBackAction(Tree sender) {
		State = PlayerState.WalkBack;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickWalkBackAction(Tree sender) {
		if (this._desiredState != PlayerState.WalkBack) {
			return BehaveResult.Failure;
		}
		
		return BehaveResult.Running;
	}

	// Pass

	public BehaveResult TickCheckPassAction(Tree sender) {
		if (this._desiredState == PlayerState.Pass) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitPassAction(Tree sender) {
		_passStateEnterTime = _timer.Time;
		State = PlayerState.Pass;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickPassAction(Tree sender) {
		if (this._desiredState != PlayerState.Pass) {
			return BehaveResult.Failure;
		}
		
		// The comparison is strict: if Pass was entered at timer 5.0, it first succeeds on a tick
		// after 6.667. Writing Idle lets the Idle check succeed on a later tick.
		if (this._timer.Time - _passStateEnterTime > kPassDuration) {
			_desiredState = PlayerState.Idle;
			return BehaveResult.Success;
		}
		
		return BehaveResult.Running;
	}
	
	// DefensivePass

	public BehaveResult TickCheckDefensivePassAction(Tree sender) {
		if (this._desiredState == PlayerState.DefensivePass) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitDefensivePassAction(Tree sender) {
		// There is no enter stamp or duration. Unlike Pass, this stays Running until another
		// command changes the desired state.
		State = PlayerState.DefensivePass;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickDefensivePassAction(Tree sender) {
		if (this._desiredState != PlayerState.DefensivePass) {
			return BehaveResult.Failure;
		}
		
		return BehaveResult.Running;
	}
	
	// Set

	public BehaveResult TickCheckSetAction(Tree sender) {
		if (this._desiredState == PlayerState.Set) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitSetAction(Tree sender) {
		_setStateEnterTime = _timer.Time;
		State = PlayerState.Set;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickSetAction(Tree sender) {
		if (this._desiredState != PlayerState.Set) {
			return BehaveResult.Failure;
		}
		
		// A JumpSet entered at timer 2.0 ends on the first tick after 3.2. The duration is read
		// here, so changing SetType during the action moves the end.
		if (this._timer.Time - _setStateEnterTime > _setDuration) {
			_desiredState = PlayerState.Idle;
			return BehaveResult.Success;
		}
		
		return BehaveResult.Running;
	}
	
	// Hit

	public BehaveResult TickCheckHitAction(Tree sender) {
		if (this._desiredState == PlayerState.Hit) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitHitAction(Tree sender) {
		_hitStateEnterTime = _timer.Time;
		State = PlayerState.Hit;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickHitAction(Tree sender) {
		if (this._desiredState != PlayerState.Hit) {
			return BehaveResult.Failure;
		}
		
		if (this._timer.Time - _hitStateEnterTime > _hitDuration) {
			_desiredState = PlayerState.Idle;
			return BehaveResult.Success;
		}
		
		return BehaveResult.Running;
	}

	// Block

	public BehaveResult TickCheckBlockAction(Tree sender) {
		if (this._desiredState == PlayerState.Block) {
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult InitBlockAction(Tree sender) {
		_blockStateEnterTime = _timer.Time;
		State = PlayerState.Block;
		return BehaveResult.Running;
	}
	
	public BehaveResult TickBlockAction(Tree sender) {
		if (this._desiredState != PlayerState.Block) {
			return BehaveResult.Failure;
		}
		
		// Example: an approach block entered at 0 ends after 2.833, and a plain block after 0.867.
		if (this._timer.Time - _blockStateEnterTime > _blockDuration) {
			_desiredState = PlayerState.Idle;
			return BehaveResult.Success;
		}
		
		return BehaveResult.Running;
	}
}
