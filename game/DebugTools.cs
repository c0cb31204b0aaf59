using UnityEngine;

/// <summary>
/// Debug tools.
/// </summary>
public class DebugTools : MonoBehaviour
{
	/// <summary>
	/// The foot to meter.
	/// </summary>
	private const float kFootToMeter = 0.3048f;
	/// <summary>
	/// The minimum in feet of the receiving region for base.
	/// </summary>
	private const float kMinimumReceivingRegionBaseInFoot = 1.0f;
	/// <summary>
	/// The maximum in feet of the receiving region for base.
	/// </summary>
	private const float kMaximumReceivingRegionBaseInFoot = 2.0f;
	/// <summary>
	/// The minimum in feet of the receiving region for height.
	/// </summary>
	private const float kMinimumReceivingRegionHeightInFoot = 2.0f;
	/// <summary>
	/// The maximum in feet of the receiving region for height.
	/// </summary>
	private const float kMaximumReceivingRegionHeightInFoot = 6.0f;
	/// <summary>
	/// The minimum in feet of the receiving region for radius.
	/// </summary>
	private const float kMinimumReceivingRegionRadiusInFoot = 2.0f;
	/// <summary>
	/// The maximum in feet of the receiving region for radius.
	/// </summary>
	private const float kMaximumReceivingRegionRadiusInFoot = 5.5f;
	
	/// <summary>
	/// The scenario controller.
	/// </summary>
	public ScenarioController ScenarioController = null;
	/// <summary>
	/// The game scene controller.
	/// </summary>
	public GameSceneController GameSceneController = null;
	/// <summary>
	/// The game controller.
	/// </summary>
	public GameController GameController = null;
	
	/// <summary>
	/// The user interface.
	/// </summary>
	public GameObject UI = null;
	/// <summary>
	/// The control buttons.
	/// </summary>
	public GameObject ControlButtons = null;
	/// <summary>
	/// The user interface button expand sprite.
	/// </summary>
	public GameObject UIButtonExpandSprite = null;
	/// <summary>
	/// The user interface button collapse sprite.
	/// </summary>
	public GameObject UIButtonCollapseSprite = null;
	/// <summary>
	/// The selected scenario text.
	/// </summary>
	public UILabel SelectedScenarioText = null;
	/// <summary>
	/// The selected player position text.
	/// </summary>
	public UILabel SelectedPlayerPositionText = null;
	/// <summary>
	/// The selected setting code text.
	/// </summary>
	public UILabel SelectedSettingCodeText = null;
	/// <summary>
	/// The state of the color code.
	/// </summary>
	public UILabel ColorCodeStateText = null;
	/// <summary>
	/// The height marking state.
	/// </summary>
	public UILabel HeightMarkingStateText = null;
	/// <summary>
	/// The state of the ball target.
	/// </summary>
	public UILabel BallTargetStateText = null;
	/// <summary>
	/// The setting code state.
	/// </summary>
	public UILabel SettingCodeStateText = null;
	/// <summary>
	/// The state of the user boundary marking.
	/// </summary>
	public UILabel ReceivingRegionStateText = null;
	/// <summary>
	/// The state of the camera.
	/// </summary>
	public UILabel CameraStateText = null;
	/// <summary>
	/// The receiving region for base text.
	/// </summary>
	public UILabel ReceivingRegionBaseText = null;
	/// <summary>
	/// The receiving region for height text.
	/// </summary>
	public UILabel ReceivingRegionHeightText = null;
	/// <summary>
	/// The receiving region for radius text.
	/// </summary>
	public UILabel ReceivingRegionRadiusText = null;
	/// <summary>
	/// The player position map game object.
	/// </summary>
	public GameObject PlayerPositionMapGameObject = null;
	/// <summary>
	/// The scenario map game object.
	/// </summary>
	public GameObject ScenarioMapGameObject = null;
	/// <summary>
	/// The height markings game object.
	/// </summary>
	public GameObject HeightMarkingsGameObject = null;
	/// <summary>
	/// The ball target position game object.
	/// </summary>
	public GameObject BallTargetPositionGameObject = null;
	/// <summary>
	/// The setting code game object.
	/// </summary>
	public GameObject SettingCodeGameObject = null;
	/// <summary>
	/// The user boundary marking game object.
	/// </summary>
	public GameObject UserBoundaryMarkingGameObject = null;
	/// <summary>
	/// The debug message game object.
	/// </summary>
	public GameObject DebugMessageGameObject = null;
	
	/// <summary>
	/// The is demo in progress.
	/// </summary>
	private bool _isDemoInProgress = false;
	/// <summary>
	/// The selected player position index.
	/// </summary>
	private int _selectedPlayerPositionIndex = 1;
	/// <summary>
	/// The scenario list for selected player.
	/// </summary>
	private ScenarioCode[] _scenarioListForSelectedPlayer = null;
	/// <summary>
	/// The selected scenario index.
	/// </summary>
	private int _selectedScenarioIndex = 0;
	
	/// <summary>
	/// The state of the scenario color code.
	/// </summary>
	private ColorCodeValue _scenarioColorCodeState = ColorCodeValue.Color;
	/// <summary>
	/// The height marking state.
	/// </summary>
	private DebugStateValue _heightMarkingState = DebugStateValue.On;
	/// <summary>
	/// The state of the ball target.
	/// </summary>
	private DebugStateValue _ballTargetState = DebugStateValue.On;
	/// <summary>
	/// The setting code state.
	/// </summary>
	private DebugStateValue _settingCodeState = DebugStateValue.On;
	/// <summary>
	/// The state of the user boundary marking.
	/// </summary>
	private DebugStateValue _userBoundaryMarkingState = DebugStateValue.On;
	/// <summary>
	/// The selected player position.
	/// </summary>
	private PlayerPosition _selectedPlayerPosition = PlayerPosition.LeftFront;
	/// <summary>
	/// The selected scenario code.
	/// </summary>
	private ScenarioCode _selectedScenarioCode = ScenarioCode.Scenario001;
	/// <summary>
	/// The state of the camera.
	/// </summary>
	private CameraModeValue _cameraModeState = CameraModeValue.FirstPerson;
	/// <summary>
	/// The receiving region base in meters.
	/// </summary>
	private float _receivingRegionBase = kFootToMeter;
	/// <summary>
	/// The receiving region height in meters.
	/// </summary>
	private float _receivingRegionHeight = ( 4.0f * kFootToMeter );
	/// <summary>
	/// The receiving region radius in meters.
	/// </summary>
	private float _receivingRegionRadius = ( 2.5f * kFootToMeter );
	/// <summary>
	/// The receiving region base in foot.
	/// </summary>
	private float _receivingRegionBaseInFoot = 1.0f;
	/// <summary>
	/// The receiving region height in foot.
	/// </summary>
	private float _receivingRegionHeightInFoot = 4.0f;
	/// <summary>
	/// The receiving region radius in foot.
	/// </summary>
	private float _receivingRegionRadiusInFoot = 2.5f;
	
	/// <summary>
	/// The camera mode.
	/// </summary>
	public CameraModeValue CameraMode
	{
		get
		{
		
			return _cameraModeState;
		
		}
	}

	/// <summary>
	/// The shared instance.
	/// </summary>
	private static DebugTools _sharedInstance = null;
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
	
		// The last DebugTools to wake becomes the shared instance; GetSharedDebugTools returns
		// null before any Awake runs.
		_sharedInstance = this;
	
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
	
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
	
	}
	
	/// <summary>
	/// Gets the shared debug tools.
	/// </summary>
	/// <returns>The shared debug tools.</returns>
	public static DebugTools GetSharedDebugTools()
	{
		
		return _sharedInstance;
		
	}
	
	/// <summary>
	/// Shows the debug tools.
	/// </summary>
	public void Show()
	{
	
		UI.SetActive( true );
		
		// Expands the panel only when it is collapsed; calling the toggle while expanded would
		// collapse it.
		if ( ControlButtons.activeSelf == false )
		{
		
			OnUIButtonSelected();
			
		}
		
	}
	
	/// <summary>
	/// Sets the player position.
	/// </summary>
	/// <param name="playerPos">Player position.</param>
	public void SetPlayerPosition( PlayerPosition playerPos )
	{
	
		_selectedPlayerPosition = playerPos;
		// The position index skips one enum value: enum values 0 and 1 map to index 0 and 1, and
		// any value above 1 maps to value minus one, so index runs 1..5 for the five selectable
		// positions. Example: enum value 6 gives index 5. This must stay the inverse of the "+1
		// when index is not 1" mapping used by the button handlers.
		int posIdx = (int)playerPos;
		
		if ( posIdx > 1 )
		{
			
			posIdx --;
			
		}
		
		_selectedPlayerPositionIndex = posIdx;
		
		_scenarioListForSelectedPlayer = ScenarioController.GetScenarioListForPosition( _selectedPlayerPosition );
		_selectedScenarioIndex = 0;
		// Assumes the list for every position holds at least one scenario; an empty list throws
		// here.
		_selectedScenarioCode = _scenarioListForSelectedPlayer[ _selectedScenarioIndex ];
		
	}

	/// <summary>
	/// Ons the simulation complete.
	/// </summary>
	public void OnSimulationComplete()
	{
	
		_isDemoInProgress = false;
		
		UI.SetActive( true );
		
		// Hides every overlay that DisplayDebugItems or ShowDebugMessage may have turned on, so
		// the next run starts with none shown.
		ScenarioMapGameObject.SetActive( false );	
		PlayerPositionMapGameObject.SetActive( false );
		SettingCodeGameObject.SetActive( false );
		HeightMarkingsGameObject.SetActive( false );
		BallTargetPositionGameObject.SetActive( false );
		UserBoundaryMarkingGameObject.SetActive( false );
		DebugMessageGameObject.SetActive( false );
	
	}
	
	/// <summary>
	/// Shows the user boundary marking.
	/// </summary>
	/// <param name="userTransform">User transform.</param>
	public void ShowUserBoundaryMarking( Transform userTransform )
	{

		// The marking is raised by the base height above the user and scaled with the radius on X
		// and Z and the height on Y, all in meters. It is placed and sized even when hidden, so
		// the visibility check comes last.
		UserBoundaryMarkingGameObject.transform.position = userTransform.position + ( Vector3.up * _receivingRegionBase );
		UserBoundaryMarkingGameObject.transform.localScale = new Vector3( _receivingRegionRadius, _receivingRegionHeight, _receivingRegionRadius );
		UserBoundaryMarkingGameObject.transform.rotation = userTransform.rotation;

		if ( _userBoundaryMarkingState == DebugStateValue.On )
		{
	
			UserBoundaryMarkingGameObject.SetActive( true );
	
		}

	}
	
	/// <summary>
	/// Ons the user interface button selected.
	/// </summary>
	public void OnUIButtonSelected()
	{
	
		// Each call flips the control panel between expanded and collapsed and swaps the expand
		// and collapse sprites to match.
		ControlButtons.SetActive( !ControlButtons.activeSelf );
		
		if ( ControlButtons.activeSelf == true )
		{
		
			UIButtonCollapseSprite.SetActive( true );	
			UIButtonExpandSprite.SetActive( false );		
			
		}
		else
		{
		
			UIButtonExpandSprite.SetActive( true );	
			UIButtonCollapseSprite.SetActive( false );		
			
		}
	
		// Inverse of the mapping in SetPlayerPosition: index 1 stays 1, any other index adds one
		// to get the enum value, so index 2 becomes enum value 3 and index 5 becomes 6.
		int selectedPosIdx = _selectedPlayerPositionIndex;
		
		if ( _selectedPlayerPositionIndex != 1 )
		{
			
			selectedPosIdx += 1;
			
		}
		
		_selectedPlayerPosition = (PlayerPosition)selectedPosIdx;
		
		_scenarioListForSelectedPlayer = ScenarioController.GetScenarioListForPosition( _selectedPlayerPosition );
		// _selectedScenarioIndex is not reset here, so it must still be within the list for this
		// position; a shorter list for the same position would throw an index exception.
		_selectedScenarioCode = _scenarioListForSelectedPlayer[ _selectedScenarioIndex ];
		
		// Refreshes every label from the stored state, so the panel shows current values after it
		// reopens.
		ColorCodeStateText.text = _scenarioColorCodeState.ToString();
		HeightMarkingStateText.text = _heightMarkingState.ToString();
		BallTargetStateText.text = _ballTargetState.ToString();
		SettingCodeStateText.text = _settingCodeState.ToString();
		ReceivingRegionStateText.text = _userBoundaryMarkingState.ToString();
		CameraStateText.text = _cameraModeState.ToString();
		SelectedPlayerPositionText.text = _selectedPlayerPosition.ToString();
		SelectedScenarioText.text = _selectedScenarioCode.ToString();
		
		// The "00" format pads to two digits and rounds, so a base of 1 foot shows as "01ft"; base
		// and height move in whole feet, so no fraction is lost.
		ReceivingRegionBaseText.text = _receivingRegionBaseInFoot.ToString( "00" ) + "ft";
		ReceivingRegionHeightText.text = _receivingRegionHeightInFoot.ToString( "00" ) + "ft";
		// Radius moves in half-foot steps, so one decimal is kept, e.g. 2.5 shows as "2.5ft".
		ReceivingRegionRadiusText.text = _receivingRegionRadiusInFoot.ToString( "0.0" ) + "ft";
	
	}
	
	/// <summary>
	/// Ons the color code previous button selected.
	/// </summary>
	public void OnColorCodePreviousButtonSelected()
	{
	
		int stateValue = (int)_scenarioColorCodeState;
		
		// The color code cycles through 1..3 and wraps; the bounds must follow the ColorCodeValue
		// enum, whose values start at 1.
		if ( stateValue > 1 )
		{
		
			stateValue --;
			
		}
		else
		{
		
			stateValue = 3;
			
		}
		
		_scenarioColorCodeState = (ColorCodeValue)stateValue;
	
		ColorCodeStateText.text = _scenarioColorCodeState.ToString();
	
	}
	
	/// <summary>
	/// Ons the color code next button selected.
	/// </summary>
	public void OnColorCodeNextButtonSelected()
	{
	
		int stateValue = (int)_scenarioColorCodeState;
		
		if ( stateValue < 3 )
		{
		
			stateValue ++;
			
		}
		else
		{
		
			stateValue = 1;
			
		}
		
		_scenarioColorCodeState = (ColorCodeValue)stateValue;
	
		ColorCodeStateText.text = _scenarioColorCodeState.ToString();
	
	}
	
	/// <summary>
	/// Ons the height marking previous button selected.
	/// </summary>
	public void OnHeightMarkingPreviousButtonSelected()
	{
	
		int stateValue = (int)_heightMarkingState;
		
		// On/Off states cycle through 1..2 and wrap from either end.
		if ( stateValue > 1 )
		{
		
			stateValue --;
			
		}
		else
		{
		
			stateValue = 2;
			
		}
		
		_heightMarkingState = (DebugStateValue)stateValue;
		
		HeightMarkingStateText.text = _heightMarkingState.ToString();
	
	}
	
	/// <summary>
	/// Ons the height marking next button selected.
	/// </summary>
	public void OnHeightMarkingNextButtonSelected()
	{
	
		int stateValue = (int)_heightMarkingState;
		
		if ( stateValue < 2 )
		{
		
			stateValue ++;
			
		}
		else
		{
		
			stateValue = 1;
			
		}
		
		_heightMarkingState = (DebugStateValue)stateValue;
		
		HeightMarkingStateText.text = _heightMarkingState.ToString();
	
	}
	
	/// <summary>
	/// Ons the ball target previous button selected.
	/// </summary>
	public void OnBallTargetPreviousButtonSelected()
	{
	
		int stateValue = (int)_ballTargetState;
		
		if ( stateValue > 1 )
		{
		
			stateValue --;
			
		}
		else
		{
		
			stateValue = 2;
			
		}
		
		_ballTargetState = (DebugStateValue)stateValue;
		
		BallTargetStateText.text = _ballTargetState.ToString();
	
	}
	
	/// <summary>
	/// Ons the ball target next button selected.
	/// </summary>
	public void OnBallTargetNextButtonSelected()
	{
	
		int stateValue = (int)_ballTargetState;
		
		if ( stateValue < 2 )
		{
		
			stateValue ++;
			
		}
		else
		{
		
			stateValue = 1;
			
		}
		
		_ballTargetState = (DebugStateValue)stateValue;
		
		BallTargetStateText.text = _ballTargetState.ToString();
	
	}
	
	/// <summary>
	/// Ons the setting code previous button selected.
	/// </summary>
	public void OnSettingCodePreviousButtonSelected()
	{
	
		int stateValue = (int)_settingCodeState;
		
		if ( stateValue > 1 )
		{
		
			stateValue --;
			
		}
		else
		{
		
			stateValue = 2;
			
		}
		
		_settingCodeState = (DebugStateValue)stateValue;
	
		SettingCodeStateText.text = _settingCodeState.ToString();
	
	}
	
	/// <summary>
	/// Ons the setting code next button selected.
	/// </summary>
	public void OnSettingCodeNextButtonSelected()
	{
	
		int stateValue = (int)_settingCodeState;
		
		if ( stateValue < 2 )
		{
		
			stateValue ++;
			
		}
		else
		{
		
			stateValue = 1;
			
		}
		
		_settingCodeState = (DebugStateValue)stateValue;
	
		SettingCodeStateText.text = _settingCodeState.ToString();
	
	}
	
	/// <summary>
	/// Ons the user boundary marking previous button selected.
	/// </summary>
	public void OnUserBoundaryMarkingPreviousButtonSelected()
	{
	
		int stateValue = (int)_userBoundaryMarkingState;
		
		if ( stateValue > 1 )
		{
		
			stateValue --;
			
		}
		else
		{
		
			stateValue = 2;
			
		}
		
		_userBoundaryMarkingState = (DebugStateValue)stateValue;
	
		ReceivingRegionStateText.text = _userBoundaryMarkingState.ToString();
	
	}
	
	/// <summary>
	/// Ons the user boundary marking next button selected.
	/// </summary>
	public void OnUserBoundaryMarkingNextButtonSelected()
	{
	
		int stateValue = (int)_userBoundaryMarkingState;
		
		if ( stateValue < 2 )
		{
		
			stateValue ++;
			
		}
		else
		{
		
			stateValue = 1;
			
		}
		
		_userBoundaryMarkingState = (DebugStateValue)stateValue;
	
		ReceivingRegionStateText.text = _userBoundaryMarkingState.ToString();
	
	}
	
	/// <summary>
	/// Ons the camera mode previous button selected.
	/// </summary>
	public void OnCameraModePreviousButtonSelected()
	{
	
		int stateValue = (int)_cameraModeState;
		
		// Camera modes cycle through 1..5 and wrap; the bounds must follow CameraModeValue.
		if ( stateValue > 1 )
		{
		
			stateValue --;
			
		}
		else
		{
		
			stateValue = 5;
			
		}
		
		_cameraModeState = (CameraModeValue)stateValue;
	
		CameraStateText.text = _cameraModeState.ToString();
	
	}
	
	/// <summary>
	/// Ons the camera mode next button selected.
	/// </summary>
	public void OnCameraModeNextButtonSelected()
	{
	
		int stateValue = (int)_cameraModeState;
		
		if ( stateValue < 5 )
		{
		
			stateValue ++;
			
		}
		else
		{
		
			stateValue = 1;
			
		}
		
		_cameraModeState = (CameraModeValue)stateValue;
	
		CameraStateText.text = _cameraModeState.ToString();
	
	}
	
	/// <summary>
	/// Ons the player position previous button selected.
	/// </summary>
	public void OnPlayerPositionPreviousButtonSelected()
	{
	
		if ( _selectedPlayerPositionIndex > 1 )
		{
		
			_selectedPlayerPositionIndex --;
			// Each position has its own scenario list, so the scenario index goes back to 0 to
			// stay within the new list's bounds.
			_selectedScenarioIndex = 0;
			
		}
		else
		{
		
			_selectedPlayerPositionIndex = 5;
			_selectedScenarioIndex = 0;
			
		}
		
		// Index 1 maps to enum value 1 and indexes 2..5 map to enum values 3..6, matching
		// SetPlayerPosition.
		int selectedPosIdx = _selectedPlayerPositionIndex;
		
		if ( _selectedPlayerPositionIndex != 1 )
		{
			
			selectedPosIdx += 1;
			
		}
		
		_selectedPlayerPosition = (PlayerPosition)selectedPosIdx;
		
		_scenarioListForSelectedPlayer = ScenarioController.GetScenarioListForPosition( _selectedPlayerPosition );
		_selectedScenarioCode = _scenarioListForSelectedPlayer[ _selectedScenarioIndex ];
		
		SelectedPlayerPositionText.text = _selectedPlayerPosition.ToString();
		SelectedScenarioText.text = _selectedScenarioCode.ToString();
	
	}
	
	/// <summary>
	/// Ons the player position next button selected.
	/// </summary>
	public void OnPlayerPositionNextButtonSelected()
	{
	
		if ( _selectedPlayerPositionIndex < 5 )
		{
		
			_selectedPlayerPositionIndex ++;
			_selectedScenarioIndex = 0;
			
		}
		else
		{
		
			_selectedPlayerPositionIndex = 1;
			_selectedScenarioIndex = 0;
			
		}
		
		int selectedPosIdx = _selectedPlayerPositionIndex;
		
		if ( _selectedPlayerPositionIndex != 1 )
		{
			
			selectedPosIdx += 1;
			
		}
		
		_selectedPlayerPosition = (PlayerPosition)selectedPosIdx;
		
		_scenarioListForSelectedPlayer = ScenarioController.GetScenarioListForPosition( _selectedPlayerPosition );
		_selectedScenarioCode = _scenarioListForSelectedPlayer[ _selectedScenarioIndex ];
		
		SelectedPlayerPositionText.text = _selectedPlayerPosition.ToString();
		SelectedScenarioText.text = _selectedScenarioCode.ToString();
	
	}
	
	/// <summary>
	/// Ons the scenario previous button selected.
	/// </summary>
	public void OnScenarioPreviousButtonSelected()
	{
	
		if ( _selectedScenarioIndex > 0 )
		{
		
			_selectedScenarioIndex --;
			
		}
		else
		{
		
			// Wraps to the last entry of the current position's list; the list must not be empty,
			// or the index becomes -1.
			_selectedScenarioIndex = ( _scenarioListForSelectedPlayer.Length - 1 );
			
		}
		
		_selectedScenarioCode = _scenarioListForSelectedPlayer[ _selectedScenarioIndex ];
		
		SelectedScenarioText.text = _selectedScenarioCode.ToString();
	
	}
	
	/// <summary>
	/// Ons the scenario next button selected.
	/// </summary>
	public void OnScenarioNextButtonSelected()
	{
	
		if ( _selectedScenarioIndex < ( _scenarioListForSelectedPlayer.Length - 1 ) )
		{
		
			_selectedScenarioIndex ++;
			
		}
		else
		{
		
			_selectedScenarioIndex = 0;
			
		}
		
		_selectedScenarioCode = _scenarioListForSelectedPlayer[ _selectedScenarioIndex ];
		
		SelectedScenarioText.text = _selectedScenarioCode.ToString();
	
	}
	
	/// <summary>
	/// Ons the receiving region base previous button selected.
	/// </summary>
	public void OnReceivingRegionBasePreviousButtonSelected()
	{
		
		// Base cycles in one-foot steps between 1 and 2 feet, wrapping past either end.
		if ( _receivingRegionBaseInFoot > kMinimumReceivingRegionBaseInFoot )
		{
			
			_receivingRegionBaseInFoot -= 1.0f; 
			
		}
		else
		{
			
			_receivingRegionBaseInFoot = kMaximumReceivingRegionBaseInFoot;
			
		}
		
		ReceivingRegionBaseText.text = _receivingRegionBaseInFoot.ToString( "00" ) + "ft";
		
	}
	
	/// <summary>
	/// Ons the receiving region base next button selected.
	/// </summary>
	public void OnReceivingRegionBaseNextButtonSelected()
	{
		
		if ( _receivingRegionBaseInFoot < kMaximumReceivingRegionBaseInFoot )
		{
			
			_receivingRegionBaseInFoot += 1.0f; 
			
		}
		else
		{
			
			_receivingRegionBaseInFoot = kMinimumReceivingRegionBaseInFoot;
			
		}
		
		ReceivingRegionBaseText.text = _receivingRegionBaseInFoot.ToString( "00" ) + "ft";
		
	}
	
	/// <summary>
	/// Ons the receiving region height previous button selected.
	/// </summary>
	public void OnReceivingRegionHeightPreviousButtonSelected()
	{
		
		// Height cycles in one-foot steps between 2 and 6 feet and wraps.
		if ( _receivingRegionHeightInFoot > kMinimumReceivingRegionHeightInFoot )
		{
			
			_receivingRegionHeightInFoot -= 1.0f; 
			
		}
		else
		{
			
			_receivingRegionHeightInFoot = kMaximumReceivingRegionHeightInFoot;
			
		}
		
		ReceivingRegionHeightText.text = _receivingRegionHeightInFoot.ToString( "00" ) + "ft";
		
	}
	
	/// <summary>
	/// Ons the receiving region height next button selected.
	/// </summary>
	public void OnReceivingRegionHeightNextButtonSelected()
	{
		
		if ( _receivingRegionHeightInFoot < kMaximumReceivingRegionHeightInFoot )
		{
			
			_receivingRegionHeightInFoot += 1.0f; 
			
		}
		else
		{
			
			_receivingRegionHeightInFoot = kMinimumReceivingRegionHeightInFoot;
			
		}
		
		ReceivingRegionHeightText.text = _receivingRegionHeightInFoot.ToString( "00" ) + "ft";
		
	}
	
	/// <summary>
	/// Ons the receiving region radius previous button selected.
	/// </summary>
	public void OnReceivingRegionRadiusPreviousButtonSelected()
	{
		
		// Radius cycles in half-foot steps between 2 and 5.5 feet and wraps; 0.5 is exact in
		// binary, so the comparisons hit the limits exactly.
		if ( _receivingRegionRadiusInFoot > kMinimumReceivingRegionRadiusInFoot )
		{
			
			_receivingRegionRadiusInFoot -= 0.5f; 
			
		}
		else
		{
			
			_receivingRegionRadiusInFoot = kMaximumReceivingRegionRadiusInFoot;
			
		}
		
		ReceivingRegionRadiusText.text = _receivingRegionRadiusInFoot.ToString( "0.0" ) + "ft";
		
	}
	
	/// <summary>
	/// Ons the receiving region radius next button selected.
	/// </summary>
	public void OnReceivingRegionRadiusNextButtonSelected()
	{
		
		if ( _receivingRegionRadiusInFoot < kMaximumReceivingRegionRadiusInFoot )
		{
			
			_receivingRegionRadiusInFoot += 0.5f; 
			
		}
		else
		{
			
			_receivingRegionRadiusInFoot = kMinimumReceivingRegionRadiusInFoot;
			
		}
		
		ReceivingRegionRadiusText.text = _receivingRegionRadiusInFoot.ToString( "0.0" ) + "ft";
		
	}
	
	/// <summary>
	/// Ons the Simulate Button selected.
	/// </summary>
	public void OnSimulateButtonSelected()
	{
	
		// The panel is hidden only on the first press; a press while a demo runs still starts a
		// new simulation.
		if ( _isDemoInProgress == false )
		{
			
			_isDemoInProgress = true;
			UI.SetActive( false );
			
		}
		
		ScenarioData selectedScenario = ScenarioController.GenerateScenario( _selectedPlayerPosition, _selectedScenarioCode );
		
		// First-person and third-person modes have no branch here, so no camera call is made for
		// them.
		if ( _cameraModeState == CameraModeValue.FixedPosition )
		{
		
			GameSceneController.EnterFixedPositionCameraModeForDebug();

		}
		else if ( _cameraModeState == CameraModeValue.BallPosition )
		{
		
			GameSceneController.EnterBallPositionCameraModeForDebug();

		}
		else if ( _cameraModeState == CameraModeValue.BallHeight )
		{
		
			GameSceneController.EnterBallHeightCameraModeForDebug();

		}
		
		// Feet are turned into meters only when a simulation starts, so button presses change the
		// feet values and the labels alone. Example: 4 ft height times 0.3048 gives 1.2192 m.
		_receivingRegionBase = _receivingRegionBaseInFoot * DebugTools.kFootToMeter;
		_receivingRegionHeight = _receivingRegionHeightInFoot * DebugTools.kFootToMeter;
		_receivingRegionRadius = _receivingRegionRadiusInFoot * DebugTools.kFootToMeter;
		
		GameController.StartSimulationForPlayer( _selectedPlayerPosition, selectedScenario, _receivingRegionBase, _receivingRegionHeight, _receivingRegionRadius );
	
	}
	
	/// <summary>
	/// Shows the debug message.
	/// </summary>
	public void ShowDebugMessage()
	{
	
		DebugMessageGameObject.SetActive( true );
	
	}
	
	/// <summary>
	/// Shows the debug items.
	/// </summary>
	/// <param name="selectedScenario">Selected scenario.</param>
	public void DisplayDebugItems( ScenarioData selectedScenario )
	{
		
		if ( _settingCodeState == DebugStateValue.On )
		{
			
			SelectedSettingCodeText.text = "SettingCode : " + selectedScenario.SettingCode;
			SettingCodeGameObject.SetActive( true );
			
		}
		
		if ( _heightMarkingState == DebugStateValue.On )
		{
			
			// The marking height depends on the avatar's gender: 2.43 for male and 2.24 for any
			// other value.
			if ( AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male )
			{
				
				HeightMarkingsGameObject.transform.localPosition = Vector3.up * BelvaZoCommon.kNetHeightForMen;
				
			}
			
			else
			{
				
				HeightMarkingsGameObject.transform.localPosition = Vector3.up * BelvaZoCommon.kNetHeightForWomen;
				
			}
			
			HeightMarkingsGameObject.SetActive( true );
			
		}
		
		if ( _ballTargetState == DebugStateValue.On )
		{
			
			// Lifted 0.05 above the floor so the marker sits just over the court surface.
			BallTargetPositionGameObject.transform.position = CourtHelper.GetSharedCourtHelper().GetFloorPosition( 1, selectedScenario.BallTargetPosition ) + ( Vector3.up * 0.05f );
			BallTargetPositionGameObject.SetActive( true );
			
		}
		
		// Off shows neither map; Color and ColorPos load from the "Scenario/" and "Position/"
		// resource folders under the same texture code.
		if ( _scenarioColorCodeState == ColorCodeValue.Color )
		{
			
			Texture2D scenarioMapTexture = (Texture2D)Resources.Load( "Scenario/" + selectedScenario.ScenarioTextureCode );
			
			// Unloads the texture that is currently on the shared material before the new one is
			// assigned, so each switch keeps at most one loaded scenario map. The material is
			// shared, so every renderer using it sees the new texture.
			if ( ScenarioMapGameObject.GetComponent<Renderer>().sharedMaterial.mainTexture != null )
			{
				
				Resources.UnloadAsset( ScenarioMapGameObject.GetComponent<Renderer>().sharedMaterial.mainTexture );
				
			}
			
			ScenarioMapGameObject.GetComponent<Renderer>().sharedMaterial.mainTexture = scenarioMapTexture;
			ScenarioMapGameObject.SetActive( true );
			
		}
		else if ( _scenarioColorCodeState == ColorCodeValue.ColorPos )
		{
			
			Texture2D playerMapTexture = (Texture2D)Resources.Load( "Position/" + selectedScenario.ScenarioTextureCode );
			
			// Same unload-before-replace step as the scenario map, for the position map texture.
			if ( PlayerPositionMapGameObject.GetComponent<Renderer>().sharedMaterial.mainTexture != null )
			{
				
				Resources.UnloadAsset( PlayerPositionMapGameObject.GetComponent<Renderer>().sharedMaterial.mainTexture );
				
			}
			
			PlayerPositionMapGameObject.GetComponent<Renderer>().sharedMaterial.mainTexture = playerMapTexture;
			PlayerPositionMapGameObject.SetActive( true );
			
		}
		
	}
	
	/// <summary>
	/// Color code value.
	/// </summary>
	private enum ColorCodeValue
	{
		
		Color = 1,
		ColorPos = 2,
		Off = 3,
		
	};

	/// <summary>
	/// Debug state value.
	/// </summary>
	private enum DebugStateValue
	{
		
		On = 1,
		Off = 2,
		
	};
	
	/// <summary>
	/// Camera mode value.
	/// </summary>
	public enum CameraModeValue
	{
		
		FirstPerson = 1,
		ThirdPerson = 2,
		FixedPosition = 3,
		BallPosition = 4,
		BallHeight = 5,
		
	};
	
};
