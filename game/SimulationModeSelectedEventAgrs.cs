/*
 * Carries the simulation mode chosen in the mode picker to SimulationModeSelected handlers as a
 * single settable value.
 */
using System;

public class SimulationModeSelectedEventAgrs : EventArgs
{
	private SimulationMode _selectedSimulationMode;
	public SimulationModeSelectedEventAgrs()
	{

	}
	public SimulationMode SelectedSimulationMode
	{
		get
		{
			return _selectedSimulationMode;
		}
		set
		{
			_selectedSimulationMode = value;
		}
	}
}
