/*
 * Twelve screen items valued 1 to 12 in declaration order, so the default value 0 matches none.
 */
using UnityEngine;

public enum ScreenItem {
    Settings = 1,
    Help,
    SimulationDetails,
    DifficultyLevel,
    PlayerPositionPicker,
    GeneralSettings,
    AvatarSettings,
    TeamSettings,
    CourtSettings,
    PauseMenu,
	MainMenu,
	SimulationMode
}
