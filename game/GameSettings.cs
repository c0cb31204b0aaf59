/*
 * Plain data holders for the game's settings. GameSettings owns one GeneralSettings, one
 * AvatarSettings, two TeamSettings (the player's and the opponent's) and the chosen court, and its
 * constructor creates every part so none starts null. The settings screens read and write these
 * properties directly through AppController's shared instance.
 */
using UnityEngine;

#region AVATAR_SETTINGS

public class AvatarSettings
{
	/// <summary>
	/// Height in feet with the inches as a fraction, for example 5.75 for 5 ft 9 in, as the avatar
	/// screen splits and rebuilds it.
	/// </summary>
	public float Height
	{
		get { return _height; }
		set { _height = value; }
	}
	
	/// <summary>
	/// Holds the skin slider's position, which the avatar screen maps through the picker material's
	/// range to a color.
	/// </summary>
	public float SkinColor
	{
		get { return _skinColor; }
		set { _skinColor = value; }
	}
	
	/// <summary>
	/// Stored one above the avatar selector's option index.
	/// </summary>
	public Gender Gender
	{
		get { return _gender; } 
		set { _gender = value; }
	}
	
	private float _height;
	private float _skinColor;
	private Gender _gender;
}
#endregion

#region GAME_SETTINGS

public class GameSettings
{
	
	public GameSettings()
	{
		_generalSettings = new GeneralSettings();
		// Hint modes start at 1 too; the general settings screen subtracts 1 for its selector.
		_generalSettings.GameHintsShowMode = GameHintsShowMode.Once;
		_avatarSettings = new AvatarSettings();
		// Only gender, hint mode and court get explicit defaults; volumes, height and colors start
		// at 0.
		_avatarSettings.Gender = Gender.Male;
		_myTeamSettings = new TeamSettings();
		_opponentTeamSettings = new TeamSettings();
		
		_court = CourtSettings.Court1;
	}
	
	
	public GeneralSettings GeneralSettings
	{
		get { return _generalSettings; }
		set { _generalSettings = value; }
	}
	
	public AvatarSettings AvatarSettings
	{
		get { return _avatarSettings; }
		set { _avatarSettings = value; }
	}
	
	public TeamSettings MyTeamSettings
	{
		get { return _myTeamSettings; }
		set { _myTeamSettings = value; }
	}
	
	public TeamSettings OpponentTeamSettings
	{
		get { return _opponentTeamSettings; }
		set { _opponentTeamSettings = value; }
	}
	public CourtSettings Court
	{
		get { return _court; }
		set { _court = value; }
	}
	
	private GeneralSettings _generalSettings;
	private AvatarSettings _avatarSettings;
	private TeamSettings _myTeamSettings;
	private TeamSettings _opponentTeamSettings;
	private CourtSettings _court;
}
#endregion

#region GENERAL_SETTINGS

public class GeneralSettings
{
	public float MusicVolume
	{
		get { return _musicVolume; }
		set { _musicVolume = value; }
	}
	
	public float SfxVolume
	{
		get { return _sfxVolume; }
		set { _sfxVolume = value; }
	}
	
	public GameHintsShowMode GameHintsShowMode
	{
		get { return _gameHintsShowMode; }
		set { _gameHintsShowMode = value; }
	}
	
	public bool IsGameHintsShown
	{
		get { return _isGameHintsShown; }
		set { _isGameHintsShown = value; }
	}
	
	private float 			_musicVolume;
	private float 			_sfxVolume;
	private GameHintsShowMode _gameHintsShowMode; 				
	private bool 			_isGameHintsShown;
}
#endregion

#region TEAM_SETTINGS
public class TeamSettings
{
	public float SkinColor
	{
		get { return _skinColor; }
		set { _skinColor = value; }
	}
	
	/// <summary>
	/// The avatar screen turns jersey and shorts values into colors with
	/// PlayerShaderHelper.GetDressColorFromValue.
	/// </summary>
	public float JerseyColor
	{
		get { return _jerseyColor; }
		set { _jerseyColor = value; }
	}
	
	public float ShortsColor
	{
		get { return _shortsColor; }
		set { _shortsColor = value; }
	}
	
	private float _skinColor;
	private float _jerseyColor;
	private float _shortsColor;
}
#endregion
