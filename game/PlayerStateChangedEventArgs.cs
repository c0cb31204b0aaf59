/*
 * Carries the state a player left and the one it entered. PlayerController passes both on to the
 * animation and locomotion controllers.
 */
using System;

public class PlayerStateChangedEventArgs : EventArgs
{
	private PlayerState _fromState;
	private PlayerState _toState;

	public PlayerStateChangedEventArgs(PlayerState fromState, PlayerState toState)
	{
		_fromState = fromState;
		_toState = toState;
	}

	public PlayerState FromState
	{
		get { return _fromState; }
		set { _fromState = value; }
	}

	public PlayerState ToState
	{
		get { return _toState; }
		set { _toState = value; }
	}
}
