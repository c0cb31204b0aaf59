/// <summary>
/// Plain public-field settings records grouped under VSGameSettings, with separate VSTeamSettings
/// for the player's team and the opponent; unset fields hold the language's zero and null defaults.
/// </summary>
public class VSGeneralSettings
{
	public double musicVolume;
	public double sfxVolume;
	public int gameHintsShowMode;
	public bool isGameHintsShown;
}

public class VSAvatarSettings
{
	public double height;
	public double skinColor;
	public int gender;
}

public class VSTeamSettings
{
	public double skinColor;
	public double jerseyColor;
	public double shortsColor;
}

public class VSGameSettings
{
	public VSGeneralSettings generalSettings;
	public VSAvatarSettings avatarSettings;
	public VSTeamSettings myTeamSettings;
	public VSTeamSettings opponentTeamSettings;
	public int court;
}
