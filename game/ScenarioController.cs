/*
 * Builds random scenarios for a given player position. InitializeData, run from Awake, fills two
 * lookups keyed by position: a weighted list of scenario codes and a marker colour.
 * GenerateScenario picks a code, then loads that scenario's texture map from Resources and
 * collects pixels whose colour is near the position's marker. It picks one of those pixels as the
 * ball target in fractional coordinates, and also picks a setting code, a passer and, for tips,
 * one- or two-handed. The two Choose methods later overwrite the target or setting code of an
 * existing ScenarioData with the extreme candidate instead of a random one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenarioController : MonoBehaviour
{
	/// <summary>
	/// Scenario codes per position. Selection is a uniform pick over array slots, so a code listed
	/// several times is drawn that many times more often.
	/// </summary>
	private Dictionary<PlayerPosition, ScenarioCode[]> _playerScenarioList;
	/// <summary>
	/// Marker colour per position, matched against the pixels of each scenario texture map to find
	/// that position's candidate ball targets.
	/// </summary>
	private Dictionary<PlayerPosition, Color> _playerColorCodes;

	void Awake()
	{
		// Both dictionaries are null until this runs, and GenerateScenario and
		// ChooseBallTargetPositionAwayFromNet index them directly.
		InitializeData ();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Picks a scenario code for the position by uniform index, then delegates to the two-argument
	/// overload. Scenario11a fills 5 of leftFront's 21 slots, so it comes up 5 times in 21. The
	/// position must have an entry, or the dictionary lookup throws.
	/// </summary>
	public ScenarioData GenerateScenario( PlayerPosition playerPosition )
	{
		ScenarioCode[] applicableScenarios = _playerScenarioList [playerPosition];
		// The int overload of Random.Range excludes its upper bound, so the index stays within
		// 0..Length-1.
		int randomArrayIndex = UnityEngine.Random.Range (0, applicableScenarios.Length);
		ScenarioCode selectedScenarioCode = applicableScenarios [randomArrayIndex];

		return GenerateScenario (playerPosition, selectedScenarioCode);
	}

	/// <summary>
	/// Fills a new ScenarioData for the given code with a random ball target, setting code and
	/// passer. The texture map must exist at the Resources path Scenario/ plus ScenarioTextureCode
	/// and must contain the position's colour.
	/// </summary>
	public ScenarioData GenerateScenario( PlayerPosition playerPosition, ScenarioCode selectedScenarioCode )
	{
		ScenarioData selectedScenario = new ScenarioData (selectedScenarioCode);

		//Choose a target position for the ball
		Texture2D textureMap = (Texture2D)Resources.Load( "Scenario/" + selectedScenario.ScenarioTextureCode );
		int textureWidth = textureMap.width;
		int textureHeight = textureMap.height;

		//Find points with matching color codes on the texture map file 
		Color playerColorCode = _playerColorCodes [playerPosition];
		List<Vector2> potentialBallTargetPositions = new List<Vector2>();
		for (int y = 0; y < textureHeight; ++y)
		{
			for (int x = 0; x < textureWidth; ++x)
			{
				// Only inner-counter values below 81% of the width are tested: with a width of
				// 100, (int)81.0 gives 81, so 0..80 are scanned.
				if (x < (int)(textureWidth * 0.81f))
				{
					// The outer counter is GetPixel's first argument and the inner counter its
					// second, and the Vector2 below stores them in that same order.
					Color pixelColor = textureMap.GetPixel (y, x);

					float redDifference = Mathf.Abs (playerColorCode.r - pixelColor.r);
					float greenDifference = Mathf.Abs (playerColorCode.g - pixelColor.g);
					float blueDifference = Mathf.Abs (playerColorCode.b - pixelColor.b);
				
					// A pixel counts as the player's colour when every channel is within 0.1. For
					// LeftFront (0,1,0), a pixel of (0.05,0.93,0.1) matches and (0.2,1,0) does
					// not.
					if ( redDifference <= 0.1f &&
					     greenDifference <= 0.1f &&
					     blueDifference <= 0.1f )
					{
						potentialBallTargetPositions.Add (new Vector2 (y, x));
					}
				}
			}
		}

		//Select a position
		int targetPositionIndex = UnityEngine.Random.Range( 0, potentialBallTargetPositions.Count );
		// At least one pixel must have matched. An empty list gives Random.Range(0,0) = 0, and
		// that index is then out of range.
		Vector2 ballTargetPosition = potentialBallTargetPositions [targetPositionIndex];

		//Convert from pixel coordinate to unity UI (0,0) to (1,1)
		ballTargetPosition.x = ballTargetPosition.x / textureWidth;
		// Dividing by the texture size turns pixel indices into fractions; with a size of 200,
		// pixel 50 becomes 0.25.
		ballTargetPosition.y = ballTargetPosition.y / textureHeight;

		//Choose a setting code animation
		int settingCodeIndex = UnityEngine.Random.Range( 0, selectedScenario.ApplicableSettingCodes.Length );
		// Uniform pick among the scenario's applicable setting codes, which
		// ChooseSettingCodeWithLargestHeight can later replace.
		string selectedSettingCode = selectedScenario.ApplicableSettingCodes [settingCodeIndex];

		//Set the values into scenario
		selectedScenario.BallTargetPosition = ballTargetPosition;
		selectedScenario.SettingCode = selectedSettingCode;

		//Randomly select the passer
		float randomValue = UnityEngine.Random.Range( -10.0f, 10.0f );
		// Range(-10,10) is split at zero, giving passer 1 or 2 with roughly equal odds; exactly 0
		// goes to passer 2.
		if( randomValue > 0.0f )
		{
			selectedScenario.OffensivePasserId = 1;
		}
		else
		{
			selectedScenario.OffensivePasserId = 2;
		}

		// The texture is needed only for sampling, so it is released once the target is chosen.
		Resources.UnloadAsset (textureMap);

		//Update the hit type if it is a tip
		if( selectedScenario.HitType == HitType.OneHandedTip || selectedScenario.HitType == HitType.TwoHandedTip )
		{
			// This must follow the BallTargetPosition assignment, because the tip choice is
			// computed from the target's y.
			UpdateTipAnimationType( selectedScenario );
		}

		return selectedScenario;
	}

	/// <summary>
	/// Converts the target's y into a distance from the net in court units and sets a one- or
	/// two-handed tip by comparing it with 3.9624. With a CourtLength of 9, y = 0.75 gives 0.25 × 9
	/// = 2.25, so OneHandedTip, while y = 0.2 gives 7.2, so TwoHandedTip.
	/// </summary>
	private void UpdateTipAnimationType( ScenarioData selectedScenario )
	{
		float normalizedDistanceFromNet = 1.0f - selectedScenario.BallTargetPosition.y;	//1.0 is close to net, 0 is away from net
		float distanceFromNetInUnits = normalizedDistanceFromNet * CourtHelper.GetSharedCourtHelper ().CourtLength;

		// The comparison is strict, so a distance of exactly 3.9624 stays one-handed.
		if (distanceFromNetInUnits > 3.9624f) 
		{
			selectedScenario.HitType = HitType.TwoHandedTip;
		} 
		else 
		{
			selectedScenario.HitType = HitType.OneHandedTip;
		}
	}

	#region Data population
	//Populates master scenario list (scenario ranges by player)
	private void InitializeData()
	{
		// Each position gets one array, and its repeated entries are the weighting
		// GenerateScenario uses. Dictionary.Add throws on a repeated key, so each position is
		// added only once.
		_playerScenarioList = new Dictionary<PlayerPosition, ScenarioCode[]> ();

		//Left front
		ScenarioCode[] leftFront = new ScenarioCode[] { 
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario004a,
			ScenarioCode.Scenario004b,
			ScenarioCode.Scenario005a,
			ScenarioCode.Scenario005b,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11b,
			ScenarioCode.Scenario15b,
			ScenarioCode.Scenario16a,
			ScenarioCode.Scenario16a, 
			ScenarioCode.Scenario16b,
			ScenarioCode.Scenario17b
		};
		_playerScenarioList.Add( PlayerPosition.LeftFront, leftFront );

		//Right front
		ScenarioCode[] rightFront = new ScenarioCode[] { 
			ScenarioCode.Scenario006b,
			ScenarioCode.Scenario007a,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario008b,
			ScenarioCode.Scenario009a,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11b,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario22a,
			ScenarioCode.Scenario22b,
			ScenarioCode.Scenario23b
		};
		_playerScenarioList.Add( PlayerPosition.RightFront, rightFront );

		//Left back
		ScenarioCode[] leftBack = new ScenarioCode[] 
		{ 
			ScenarioCode.Scenario001,
			ScenarioCode.Scenario001,
			ScenarioCode.Scenario001,
			ScenarioCode.Scenario001,
			ScenarioCode.Scenario001,
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario004a,
			ScenarioCode.Scenario004b,
			ScenarioCode.Scenario005a,
			ScenarioCode.Scenario005b,
			ScenarioCode.Scenario006b,
			ScenarioCode.Scenario007a,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario008b,
			ScenarioCode.Scenario009a,
			ScenarioCode.Scenario009b,
			ScenarioCode.Scenario009b,
			ScenarioCode.Scenario009b,
			ScenarioCode.Scenario009b,
			ScenarioCode.Scenario009b,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11b,
			ScenarioCode.Scenario15a,
			ScenarioCode.Scenario15a,
			ScenarioCode.Scenario15a,
			ScenarioCode.Scenario15a,
			ScenarioCode.Scenario15a,
			ScenarioCode.Scenario15b,
			ScenarioCode.Scenario16a,
			ScenarioCode.Scenario16a,
			ScenarioCode.Scenario16b,
			ScenarioCode.Scenario17b,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario22a,
			ScenarioCode.Scenario22b,
			ScenarioCode.Scenario23b
		};
		// Scenario001 and Scenario009b each take 5 of these 49 slots, and neither appears in any
		// other position's list.
		_playerScenarioList.Add( PlayerPosition.LeftBack, leftBack );

		//Right back
		ScenarioCode[] rightBack = new ScenarioCode[] 
		{ 
			ScenarioCode.Scenario002a,
			ScenarioCode.Scenario002a,
			ScenarioCode.Scenario002a,
			ScenarioCode.Scenario002a,
			ScenarioCode.Scenario002a,
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario004a,
			ScenarioCode.Scenario004b,
			ScenarioCode.Scenario005a,
			ScenarioCode.Scenario005b,
			ScenarioCode.Scenario006b,
			ScenarioCode.Scenario007a,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario008a,
			ScenarioCode.Scenario008a,
			ScenarioCode.Scenario008a,
			ScenarioCode.Scenario008a,
			ScenarioCode.Scenario008a,
			ScenarioCode.Scenario008b,
			ScenarioCode.Scenario009a,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11a,
			ScenarioCode.Scenario11b,
			ScenarioCode.Scenario15b,
			ScenarioCode.Scenario16a,
			ScenarioCode.Scenario16a,
			ScenarioCode.Scenario16b,
			ScenarioCode.Scenario17b,
			ScenarioCode.Scenario21a,
			ScenarioCode.Scenario21a,
			ScenarioCode.Scenario21a,
			ScenarioCode.Scenario21a,
			ScenarioCode.Scenario21a,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario22a,
			ScenarioCode.Scenario22b,
			ScenarioCode.Scenario23b
		};
		// Scenario002a, Scenario008a and Scenario21a each fill 5 of these 49 slots and appear only
		// in this list.
		_playerScenarioList.Add( PlayerPosition.RightBack, rightBack );

		//Middle back
		ScenarioCode[] middleBack = new ScenarioCode[] { 
			ScenarioCode.Scenario002b,
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003a,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario003b,
			ScenarioCode.Scenario004a,
			ScenarioCode.Scenario004b,
			ScenarioCode.Scenario005a,
			ScenarioCode.Scenario005b,
			ScenarioCode.Scenario006a,
			ScenarioCode.Scenario006b,
			ScenarioCode.Scenario007a,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario007b,
			ScenarioCode.Scenario008b,
			ScenarioCode.Scenario009a,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10a,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario10b,
			ScenarioCode.Scenario11b,
			ScenarioCode.Scenario15b, 
			ScenarioCode.Scenario16a,
			ScenarioCode.Scenario16a,
			ScenarioCode.Scenario16b,
			ScenarioCode.Scenario17a,
			ScenarioCode.Scenario17b,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario21b,
			ScenarioCode.Scenario22a,
			ScenarioCode.Scenario22b,
			ScenarioCode.Scenario23a,
			ScenarioCode.Scenario23b
		};
		// This list has 33 entries and, unlike the other four lists, no Scenario11a.
		_playerScenarioList.Add (PlayerPosition.MiddleBack, middleBack);

		//Populate the color codes
		_playerColorCodes = new Dictionary<PlayerPosition, Color> ();
		// Every pair of these colours differs by more than 0.2 in at least one channel, so no
		// pixel can be within 0.1 of two positions at once. RightFront and RightBack are the
		// closest pair, with a red gap of 0.267.
		_playerColorCodes.Add( PlayerPosition.LeftFront, new Color( 0.0f, 1.0f, 0.0f ) );
		_playerColorCodes.Add( PlayerPosition.RightFront, new Color( 1.0f, 0.537f, 0.788f ) );
		_playerColorCodes.Add( PlayerPosition.LeftBack, new Color( 0.0f, 0.0f, 1.0f ) );
		_playerColorCodes.Add( PlayerPosition.RightBack, new Color( 0.733f, 0.294f, 0.937f ) );
		_playerColorCodes.Add( PlayerPosition.MiddleBack, new Color( 1.0f, 0.0f, 0.0f ) );
	}
	#endregion

	/// <summary>
	/// Returns null before InitializeData has run or for a position with no entry. Otherwise it
	/// returns the stored array itself, so writing into it changes later picks by GenerateScenario.
	/// </summary>
	public ScenarioCode[] GetScenarioListForPosition( PlayerPosition position )
	{
		if (_playerScenarioList != null && _playerScenarioList.ContainsKey (position))
		{
			return _playerScenarioList [position];
		}
		return null;
	}

	/// <summary>
	/// Replaces an existing scenario's ball target with the matching pixel that has the smallest
	/// stored y, then refreshes the tip type from it. Unlike GenerateScenario, it scans the full
	/// width with no 81% limit.
	/// </summary>
	public void ChooseBallTargetPositionAwayFromNet( PlayerPosition playerPosition, ScenarioData selectedScenario )
	{
		//Find all possible target positions
		Texture2D textureMap = (Texture2D)Resources.Load( "Scenario/" + selectedScenario.ScenarioTextureCode );
		int textureWidth = textureMap.width;
		int textureHeight = textureMap.height;

		Color playerColorCode = _playerColorCodes [playerPosition];
		List<Vector2> potentialBallTargetPositions = new List<Vector2>();
		for (int x = 0; x < textureHeight; ++x)
		{
			for (int y = 0; y < textureWidth; ++y)
			{
				// Here the outer counter runs over the height and is passed first, and the stored
				// Vector2 keeps the same order.
				Color pixelColor = textureMap.GetPixel (x, y);

				float redDifference = Mathf.Abs (playerColorCode.r - pixelColor.r);
				float greenDifference = Mathf.Abs (playerColorCode.g - pixelColor.g);
				float blueDifference = Mathf.Abs (playerColorCode.b - pixelColor.b);

				if ( redDifference <= 0.1f &&
					greenDifference <= 0.1f &&
					blueDifference <= 0.1f )
				{
					potentialBallTargetPositions.Add (new Vector2 (x, y));
				}
			}
		}

		//Find the farthest point from the net among these points
		Vector2 chosenPosition = potentialBallTargetPositions[0];
		// The smallest y wins, which UpdateTipAnimationType reads as the greatest distance from
		// the net (1 - y). The strict comparison keeps the first-scanned point on ties. The list
		// must be non-empty, because element 0 is read first.
		for( int i = 0; i < potentialBallTargetPositions.Count; ++i )
		{
			Vector2 thisPosition = potentialBallTargetPositions [i];
			
			if( thisPosition.y < chosenPosition.y )
			{
				chosenPosition = thisPosition;
			}
		}

		//Convert from pixel coordinate to unity UI (0,0) to (1,1)
		chosenPosition.x = chosenPosition.x / textureWidth;
		chosenPosition.y = chosenPosition.y / textureHeight;

		//Set this in the scenario
		selectedScenario.BallTargetPosition = chosenPosition;

		//Recalculate the animation type if it is a tip
		if( selectedScenario.HitType == HitType.OneHandedTip || selectedScenario.HitType == HitType.TwoHandedTip )
		{
			// This runs after BallTargetPosition is set, since the tip choice reads it.
			UpdateTipAnimationType( selectedScenario );
		}

		Resources.UnloadAsset (textureMap);
	}

	/// <summary>
	/// Drops the first character of each setting code, parses the rest as a float height and keeps
	/// the highest. With codes such as X2 current and X1, X3 applicable, X3 is chosen.
	/// float.TryParse sets the value to 0 on failure, so an unparsable code counts as height 0, not
	/// 1. Ties keep the current code because the test is strict.
	/// </summary>
	public void ChooseSettingCodeWithLargestHeight( ScenarioData selectedScenario )
	{
		string chosenSettingCode = selectedScenario.SettingCode;
		string chosenHeightText = chosenSettingCode.Substring (1);
		float chosenHeight = 1.0f;
		float.TryParse (chosenHeightText, out chosenHeight);

		for (int i = 0; i < selectedScenario.ApplicableSettingCodes.Length; ++i) 
		{
			string thisSettingCode = selectedScenario.ApplicableSettingCodes [i];
			string thisHeightText = thisSettingCode.Substring (1);
			float thisHeight = 1.0f;
			float.TryParse (thisHeightText, out thisHeight);

			if( thisHeight > chosenHeight )
			{
				chosenSettingCode = thisSettingCode;
				chosenHeight = thisHeight;
			}
		}

		selectedScenario.SettingCode = chosenSettingCode;
	}
}
