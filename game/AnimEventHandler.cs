/*
 * Turns separate animation callbacks into one C# event. Each public On method raises
 * PlayerAnimEventOccured with a new AnimEventArgs holding the AnimState that matches it.
 * Subscribers therefore check State instead of hooking each callback.
 */
using System;
using UnityEngine;

public class AnimEventHandler : MonoBehaviour
{
	public event EventHandler<AnimEventArgs> PlayerAnimEventOccured;

	public void OnPass() 
	{
		// Skips raising the event when there are no subscribers, since invoking a null delegate
		// would throw.
		if (PlayerAnimEventOccured != null)
			PlayerAnimEventOccured(this, new AnimEventArgs(AnimState.AnimStatePass));
	}

	public void OnSet() 
	{
		if (PlayerAnimEventOccured != null)
			PlayerAnimEventOccured(this, new AnimEventArgs(AnimState.AnimStateSet));
	}

	public void OnHit() 
	{
		if (PlayerAnimEventOccured != null)
			PlayerAnimEventOccured(this, new AnimEventArgs(AnimState.AnimStateHit));
	}

	public void OnPreHit() 
	{
		if (PlayerAnimEventOccured != null)
			PlayerAnimEventOccured(this, new AnimEventArgs(AnimState.AnimStatePreHit));
	}

	public void OnPostHit() 
	{
		if (PlayerAnimEventOccured != null)
			PlayerAnimEventOccured(this, new AnimEventArgs(AnimState.AnimStatePostHit));
	}
}
