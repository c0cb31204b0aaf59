/*
 * Completes the achievement on the controller's avatar event. DoInit subscribes the handler and
 * DoFinish removes it.
 */
using UnityEngine;

public class AvatarAchievement : Achievement
{
    protected override void DoInit()
    {
        _controller.onAvatarEvent += OnAvatarChanged;
    }

	protected override void DoFinish()
	{
		_controller.onAvatarEvent -= OnAvatarChanged;
	}

	private void OnAvatarChanged()
	{
		Finish ();
	}
}
