/*
 * Carries the camera mode picked by a selection to event handlers.
 */
using System;

public class CameraModeSelectedEventArgs : EventArgs
{
	private CameraMode _selectedCameraMode;
	public CameraMode SelectedCameraMode 
	{
		get { return _selectedCameraMode; }
		set { _selectedCameraMode = value;}
	}
}
