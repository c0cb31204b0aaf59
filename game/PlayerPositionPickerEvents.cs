/*
 * Event argument types for the picker: one carries the chosen position to PlayerPositionSelected
 * listeners, the other names the dismissed screen.
 */
using System;

public class PlayerPositionSelectedEventArgs : EventArgs
{
	#region fields
	
	// Fields
	private PlayerPosition _selectedPlayerPosition;

	#endregion

	#region constuctors/destructors
	public PlayerPositionSelectedEventArgs()
	{
	}
	#endregion

	#region Properties

	public PlayerPosition SelectedPlayerPosition 
	{
		get
		{
			return _selectedPlayerPosition;
		}

		set
		{
			_selectedPlayerPosition = value;
		}

	}

	#endregion
}


public class ScreenDismissedEventArgs : EventArgs
{
	#region fields
	/// <summary>
	/// The picker sets only ScreenItem when it raises ScreenDismissed, so Context stays null on
	/// that path.
	/// </summary>
	private object _context;
	private ScreenItem _screenItem;
	#endregion

	#region constuctors/destructors
	public ScreenDismissedEventArgs()
	{
	}
	#endregion

	#region Properties

	public ScreenItem ScreenItem 
	{
		get
		{
			return _screenItem;
		}
		
		set
		{
			_screenItem = value;
		}
	}

	public object Context 
	{
		get
		{
			return _context;
		}
		
		set
		{
			_context = value;
		}
		
	}

	#endregion
}
