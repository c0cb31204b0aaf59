/*
 * Carries the selected settings tab to SettingsTabSelected handlers as a single settable value.
 */
using System;

public class SettingsTabSelectedEventArgs : EventArgs
{
	private SettingsTab _selectedSettingsTab;

	public SettingsTabSelectedEventArgs()
	{

	}

	public SettingsTab SelectedSettingsTab
	{
		get
		{
			return _selectedSettingsTab;
		}
		set
		{
			_selectedSettingsTab = value;
		}
	}
}
