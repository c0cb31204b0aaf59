/*
 * Carries the choices sent with ContinueSelected: training mode, defense type and number of middle
 * blockers. Each is a plain get/set pair over a private field with no checks, so any int,
 * including zero or a negative value, is kept as given.
 */
using System;

public class SimulationDetailsEventArgs : EventArgs
{
	private TrainingMode _trainingMode;
	private DefenseType _defenseType;
	private int _numberOfMiddleBlockers;
	public SimulationDetailsEventArgs()
	{

	}
	public TrainingMode TrainingMode
	{
		get
		{
			return _trainingMode;
		}
		set
		{
			_trainingMode = value;
		}
	}
	public DefenseType DefenseType
	{
		get
		{
			return _defenseType;
		}
		set
		{
			_defenseType = value;
		}
	}
	public int NumberOfMiddleBlockers
	{
		get
		{
			return _numberOfMiddleBlockers;
		}
		set
		{
			_numberOfMiddleBlockers = value;
		}
	}
}
