/*
 * Turns state changes into Animator parameters and keeps one rule for Animator.speed. When paused
 * the speed is 0; otherwise slow motion gives the shared slow-motion scale; otherwise it is the
 * speed chosen for the current state. Animate, Pause, Resume and the slow-motion methods all
 * follow that order, so their calls may interleave. Animate also switches the Animator bools named
 * after the PlayerState values.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour {
	public Animator PlayerAnimator;
	
	protected bool _isPaused;
	protected bool _isInSlowMotion;
	
	private bool _isInPrimaryRole;
	/// <summary>
	/// Set by PlayerAgent.Move before the walk state is animated, and read only when Animate enters
	/// a walk state.
	/// </summary>
	private float _locomotionAnimationSpeed = 1.0f;
	/// <summary>
	/// Kept so that Resume and ExitSlowMotion can restore the current state's speed.
	/// </summary>
	private float _stateAnimationSpeed = 1.0f;
	
	public bool IsInPrimaryRole {
		get { return _isInPrimaryRole; }
		set { _isInPrimaryRole = value; }
	}
	
	public float LocomotionAnimationSpeed {
		get { return _locomotionAnimationSpeed; }
		set { _locomotionAnimationSpeed = value; }
	}
	
	public virtual void Animate(PlayerState fromState, PlayerState toState) {
		if (toState == PlayerState.WalkFront || toState == PlayerState.WalkBack) {
			// Today, the player's forward and back move animataions are one action
			if (_isInPrimaryRole) {
				PlayerAnimator.SetFloat("LocomotionAnimationIndex", 1);
			} else {
				PlayerAnimator.SetFloat("LocomotionAnimationIndex", 0);
			}
			// Only forward and back walking use the locomotion speed; every other state plays at 1.
			// Pause and slow motion still hold over either.
			_stateAnimationSpeed = _locomotionAnimationSpeed;
		} else if (toState == PlayerState.WalkLeft || toState == PlayerState.WalkRight) {
			// Side walks pick a clip index by speed instead of changing the playback speed. A
			// speed of 2.0 gives index 3 (primary) or 2, a speed of 1.2 gives 1, and 1.0 or less
			// gives 0; all of them play at speed 1.
			if (_locomotionAnimationSpeed > 1.5f) {
				if (_isInPrimaryRole) {
					PlayerAnimator.SetFloat("LocomotionAnimationIndex", 3);
				} else {
					PlayerAnimator.SetFloat("LocomotionAnimationIndex", 2);
				}
			} else if (_locomotionAnimationSpeed > 1.0f) {
				if (_isInPrimaryRole) {
					PlayerAnimator.SetFloat("LocomotionAnimationIndex", 1);
				} else {
					PlayerAnimator.SetFloat("LocomotionAnimationIndex", 1);
				}
			} else {
				if (_isInPrimaryRole) {
					PlayerAnimator.SetFloat("LocomotionAnimationIndex", 0);
				} else {
					PlayerAnimator.SetFloat("LocomotionAnimationIndex", 0);
				}
			}
			_stateAnimationSpeed = 1.0f;
		} else{
			_stateAnimationSpeed = 1.0f;
		}
		PlayerAnimator.speed = _isPaused ? 0 : _isInSlowMotion ? BelvaZoCommon.kSlowMotionTimeScale : _stateAnimationSpeed;
		// Clearing the old bool before setting the new one depends on PlayerState names matching
		// the Animator parameter names.
		PlayerAnimator.SetBool(fromState.ToString(), false);
		PlayerAnimator.SetBool(toState.ToString(), true);
	}
	
	public virtual void Init() {
		PlayerAnimator.SetFloat("IdleIndex", 0);
		PlayerAnimator.Play("Idle");
	}
	
	/// <summary>
	/// Clears every action bool, plays Idle directly, and drops pause, slow motion and primary
	/// role. The locomotion speed is kept.
	/// </summary>
	public virtual void Reset() {
		_isPaused = false;
		_isInSlowMotion = false;
		_isInPrimaryRole = false;
		_stateAnimationSpeed = 1.0f;
		
		PlayerAnimator.speed = 1.0f;
		
		PlayerAnimator.SetBool("WalkFront", false);
		PlayerAnimator.SetBool("WalkBack", false);
		PlayerAnimator.SetBool("WalkLeft", false);
		PlayerAnimator.SetBool("WalkRight", false);
		
		PlayerAnimator.SetBool("Pass", false);
		PlayerAnimator.SetBool("Set", false);
		PlayerAnimator.SetBool("Hit", false);
		PlayerAnimator.SetBool("Block", false);
		PlayerAnimator.SetBool("DefensivePass", false);
		
		PlayerAnimator.SetFloat("IdleIndex", 0);
		PlayerAnimator.Play("Idle");
	}
	
	public virtual void Pause() {
		_isPaused = true;
		PlayerAnimator.speed = 0;
	}
	
	public virtual void Resume() {
		_isPaused = false;
		
		if (_isInSlowMotion) {
			PlayerAnimator.speed = BelvaZoCommon.kSlowMotionTimeScale;
		} else {
			PlayerAnimator.speed = _stateAnimationSpeed;
		}
	}
	
	public void EnterSlowMotion() {
		_isInSlowMotion = true;
		
		if (!_isPaused) {
			PlayerAnimator.speed = BelvaZoCommon.kSlowMotionTimeScale;
		}
	}
	
	public void ExitSlowMotion() {
		_isInSlowMotion = false;
		
		if (!_isPaused) {
			PlayerAnimator.speed = _stateAnimationSpeed;
		}
	}
}
