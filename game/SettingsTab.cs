/// <summary>
/// Six settings tabs valued 1 to 6, so the default value 0 names none.
/// </summary>
public enum SettingsTab {
    General = 1,
    Avatar,
    Team,
	MyTeam,
	OppentTeam,
    CourtSetting,
}
