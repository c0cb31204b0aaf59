/*
 * Carries the AnimState of one player animation event to the handlers of PlayerAnimEventOccured.
 */
using System;

public class AnimEventArgs : EventArgs
{
	public AnimEventArgs(AnimState state)
	{
		_state = state;
	}

	private AnimState _state;

	public AnimState State
	{
		get { return _state; }
		set { _state = value; }
	}

}
