/*
 * Spawns one side's six players, plans a scripted volleyball play and then runs it with timed
 * coroutines. InitializeTeam must run first, and a defensive team also needs
 * SetUserControlledPlayer. For each scenario, ConfigureForScenario picks the passer, setter and
 * hitter or the blockers and stores the court positions. After it, GetBallPositionData builds the
 * ball path for the offense, and GetPlayerSpecificTimesForScenario turns player travel into
 * timings. BallTrajectoryData must be assigned before SimulateOffense or SimulateDefense starts,
 * because the coroutines and the player callbacks read its flight times and positions. Player
 * pass, set and hit events are passed on as this team's own events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamController : MonoBehaviour {
	
	// common constants
	HitType _hitType = HitType.Attack;
	/// <summary>
	/// Chosen in ConfigureForScenario. A right-front hitter forces BackSet; otherwise a random draw
	/// picks Set or JumpSet. GetBallPositionData uses it to pick the set ball offset and to decide
	/// whether the set start height is randomised.
	/// </summary>
	SetType _setType = SetType.Set;
	/// <summary>
	/// Copied from the scenario. The defence uses it to decide whether the middle blocker's end
	/// point is shifted. MoveToPositionCompleted uses it to keep the attacking hitter from being
	/// turned.
	/// </summary>
	HitterCode _hitterCode;
	/// <summary>
	/// Chosen by avatar gender in InitializeTeam. Feet values are multiplied by the feet-to-meter
	/// factor before being added to it, so heights here are in meters.
	/// </summary>
	float _netHeight;
	float _maximumAllowedHitPointHeight;
	/// <summary>
	/// Upper bound for the random jump-set start height: the net height plus a fixed offset given
	/// in feet and converted to meters.
	/// </summary>
	float _jumpSetStartPointMaximumHeight;
	/// <summary>
	/// Peak of the set above the net, in feet. ConfigureForScenario resets it to 1 and then tries
	/// to parse it from SettingCode. On defence, a value under 3 combined with a tip makes every
	/// blocker use the minimum jump.
	/// </summary>
	float _setTrajectoryHeightFromNetInFeet = 1f;
	/// <summary>
	/// Normalized court point where the hitter's run ends. It is set in
	/// GetPlayerSpecificTimesForScenario and then used by _SimulateOffenseHit to move the hitter
	/// there and to snap the hitter into place.
	/// </summary>
	Vector2 _endPositionForHitterLocomotion;
	/// <summary>
	/// Flight times and start and end points of the pass, set and hit. Every simulation coroutine
	/// and the move and hit callbacks dereference it, so it must be assigned before SimulateOffense
	/// or SimulateDefense.
	/// </summary>
	BallTrajectoryData _ballTrajectoryData;

	/// <summary>
	/// How far the ball travels past the hit landing point along the hit direction.
	/// kBallBounceHeight is both the bounce arc height and the lowest hit height allowed for a roll
	/// shot.
	/// </summary>
	const float kBallBounceDistance = 1f;
	const float kBallBounceHeight = 0.5f;

	// times
	float _timeToReachForBallInPass = 1f;
	/// <summary>
	/// All timing fields are in seconds and default to 1. Only the offensive branch of
	/// GetPlayerSpecificTimesForScenario overwrites them. A defensive instance gets them only
	/// through the public setters, yet its block coroutines still read them.
	/// </summary>
	float _timeToReachForBallInSet = 1f;
	float _timeToReachForBallInHit = 1f;

	/// <summary>
	/// Each locomotion time is the axis-based travel time plus a 0.1 s margin.
	/// </summary>
	float _timeToCompleteLocomotionForSetter = 1f;
	float _timeToCompleteLocomotionForHitter = 1f;

	/// <summary>
	/// Filled once in InitializeTeam, keyed by role. Offense uses roles 7–12 and defence uses 1–6.
	/// </summary>
	Dictionary<PlayerRole, PlayerController> _players;
	/// <summary>
	/// Only a defensive team assigns this. On offense it stays null, so Freeze, UnFreeze and the
	/// slow-motion methods act on every player.
	/// </summary>
	PlayerController _userControlledPlayer;
	PlayerController _ghostPlayer;
	CourtHelper _courtHelper;
	
	/// <summary>
	/// Assigned only in the offensive branch of ConfigureForScenario. GetBallPositionData, the
	/// offensive timings and the offensive coroutines all dereference them.
	/// </summary>
	PlayerController _passer;
	PlayerController _setter;
	PlayerController _hitter;
	
	/// <summary>
	/// Created only for a defensive team, with entries for the three front-row roles only.
	/// ConfigureForScenario sets NeedToBlock on each. GetPlayerSpecificTimesForScenario fills in
	/// jump height, travel time and end position, which the block coroutines then read.
	/// </summary>
	Dictionary<PlayerRole, BlockerInfo> _blockersInfo;
	/// <summary>
	/// Both maps hold normalized 2D court coordinates per role. They are turned into world points
	/// with CourtHelper.GetFloorPosition and the team's CourtSide.
	/// </summary>
	Dictionary<PlayerRole, Vector2> _initialPlayerPositions;
	Dictionary<PlayerRole, Vector2> _finalPlayerPositions;

	/// <summary>
	/// Always converted with court side 1, whatever this team's CourtSide is.
	/// </summary>
	Vector3 _ballTargetPosition;

	/// <summary>
	/// Makes InitializeTeam run only once, so players are never spawned twice and no role is added
	/// to the dictionary twice.
	/// </summary>
	bool _isInitialized = false;
	
	/// <summary>
	/// The two completion events are raised only by the Complete*Simulation methods. The three
	/// ball-left-hand events are passed on from any of this team's players.
	/// </summary>
	public event System.EventHandler<System.EventArgs> OffenseSimulationComplete;
	public event System.EventHandler<System.EventArgs> DefenseSimulationComplete;
	public event System.EventHandler<System.EventArgs> OffensivePassBallLeftHand;
	public event System.EventHandler<System.EventArgs> OffensiveSetBallLeftHand;
	public event System.EventHandler<System.EventArgs> OffensiveHitBallLeftHand;

	/// <summary>
	/// Must be set before InitializeTeam, because it picks the role range and whether blocker info
	/// is created.
	/// </summary>
	public TeamRole CurrentRole;
	/// <summary>
	/// A value of 2 turns players to -90° instead of 90°. Every court position conversion passes
	/// this value on.
	/// </summary>
	public int CourtSide;
	public GameObject FemalePlayerPrefab;
	public GameObject MalePlayerPrefab;

	public Dictionary<PlayerRole, PlayerController> Players {
		get { return _players; }
	}
	
	public PlayerController UserControlledPlayer {
		get { return _userControlledPlayer; }
	}
	
	public PlayerController GhostPlayer {
		get { return _ghostPlayer; }
	}

	public float TimeToReachForBallInPass {
		get { return _timeToReachForBallInPass; }
		set { _timeToReachForBallInPass = value; }
	}

	public float TimeToReachForBallInSet {
		get { return _timeToReachForBallInSet; }
		set { _timeToReachForBallInSet = value; }
	}

	public float TimeToReachForBallInHit {
		get { return _timeToReachForBallInHit; }
		set { _timeToReachForBallInHit = value; }
	}

	public float TimeToCompleteLocomotionForSetter {
		get { return _timeToCompleteLocomotionForSetter; }
		set { _timeToCompleteLocomotionForSetter = value; }
	}

	public float TimeToCompleteLocomotionForHitter {
		get { return _timeToCompleteLocomotionForHitter; }
		set { _timeToCompleteLocomotionForHitter = value; }
	}

	public BallTrajectoryData BallTrajectoryData {
		get { return _ballTrajectoryData; }
		set { _ballTrajectoryData = value; }
	}

	void Start () {
	
	}

	/// <summary>
	/// Spawns the players and sets the gender-dependent net heights. Any later call returns at
	/// once.
	/// </summary>
	public void InitializeTeam() {
		if(_isInitialized) {
			return;
		}
		_isInitialized = true;

		// The court helper is stored here, and every other method uses it. They all therefore
		// depend on this call having run.
		_courtHelper = CourtHelper.GetSharedCourtHelper();

		// initialize players
		GameObject playerPrefab = null;
		// The avatar gender picks the player prefab, the net height and the highest hit point
		// allowed. GetBallPositionData and the defensive jump heights check gender again
		// separately.
		if(AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male) {
			playerPrefab = MalePlayerPrefab;
			_netHeight = BelvaZoCommon.kNetHeightForMen;
			_maximumAllowedHitPointHeight = BelvaZoCommon.kMaximumAllowedHitPointHeightForMen;
		} else {
			playerPrefab = FemalePlayerPrefab;
			_netHeight = BelvaZoCommon.kNetHeightForWomen;
			_maximumAllowedHitPointHeight = BelvaZoCommon.kMaximumAllowedHitPointHeightForWomen;
		}
		_jumpSetStartPointMaximumHeight = _netHeight + BelvaZoCommon.kJumpSetStartPointMaximumHeightFromNetInFeet * BelvaZoCommon.kFeetToMeter;

		// A 90° turn about the vertical axis faces side 1 players across the court, and side 2
		// gets the mirrored -90°.
		Quaternion rotation = Quaternion.Euler(0, 90, 0);
		if(CourtSide == 2) {
			rotation = Quaternion.Euler(0, -90, 0);
		}

		// Roles are made by casting the integers to PlayerRole. This relies on defensive roles
		// being numbered 1–6 and offensive roles 7–12.
		int startIndex = 1;
		int endIndex = 6;
		if(CurrentRole == TeamRole.Offensive) {
			startIndex = 7;
			endIndex = 12;
		}

		_players = new Dictionary<PlayerRole, PlayerController>();
		for(int i = startIndex; i <= endIndex; i++) {
			PlayerRole role = (PlayerRole)i;

			// Spawned 10 units below the origin. Players stay out of view until
			// SetPlayersAtInitialPosition places and shows them.
			GameObject playerObject = Instantiate(playerPrefab, Vector3.up * -10f, rotation) as GameObject;

			PlayerController playerController = playerObject.GetComponent<PlayerController>();
			playerController.Role = role;
			playerController.Team = this;
			// The handlers are attached before Init, so any event raised during Init already
			// reaches this team.
			playerController.OffensivePassBallLeftHand += PlayerController_OffensivePassBallLeftHand;
			playerController.OffensiveSetBallLeftHand += PlayerController_OffensiveSetBallLeftHand;
			playerController.OffensiveHitBallLeftHand += PlayerController_OffensiveHitBallLeftHand;
			playerController.MoveToPositionCompleted += PlayerController_MoveToPositionCompleted;
			playerController.Init();

			_players.Add(role, playerController);
		}

		// Only the three front-row defenders can block, so only they get a BlockerInfo entry.
		if(CurrentRole == TeamRole.Defensive) {
			_blockersInfo = new Dictionary<PlayerRole, BlockerInfo>();
			_blockersInfo.Add(PlayerRole.DefenseLeftFront, new BlockerInfo());
			_blockersInfo.Add(PlayerRole.DefenseMiddleFront, new BlockerInfo());
			_blockersInfo.Add(PlayerRole.DefenseRightFront, new BlockerInfo());
		}
	}
	
	/// <summary>
	/// Has no effect on the offensive team. The cast requires PlayerPosition values to match
	/// defensive role numbers 1–6, or the lookup throws KeyNotFoundException.
	/// </summary>
	public void SetUserControlledPlayer(PlayerPosition userPosition) {
		if(CurrentRole != TeamRole.Defensive) {
			return;
		}
		
		PlayerRole role = (PlayerRole)userPosition;
		_userControlledPlayer = _players[role];
	}
	
	/// <summary>
	/// Copies scenario choices into the team state. It must run after InitializeTeam and before
	/// GetBallPositionData and GetPlayerSpecificTimesForScenario.
	/// </summary>
	public void ConfigureForScenario(ScenarioData scenario) {
		// Builds the attack's world target, which GetBallPositionData aims the hit and receiving
		// point at.
		_ballTargetPosition = _courtHelper.GetFloorPosition(1, scenario.BallTargetPosition);
		
		// get the player initial and final positions
		_hitType = scenario.HitType;
		_hitterCode = scenario.HitterCode;

		// set type and set height
		_setTrajectoryHeightFromNetInFeet = 1f;
		// The first character of SettingCode is dropped and the rest is read as feet. A null or
		// empty code throws here. A one-character code leaves an empty string, which fails to
		// parse.
		string valueToParse = scenario.SettingCode.Substring(1); // b1 contains the height or t1
		// If parsing fails the default of 1 set above stays.
		float setHeightInFeet;
		// TryParse follows the current culture's number format. For example, a code "x2" yields 2,
		// so the set peaks 2 ft above the net. A code "xq" keeps 1.
		if (float.TryParse(valueToParse, out setHeightInFeet))
			_setTrajectoryHeightFromNetInFeet = setHeightInFeet;

		if(CurrentRole == TeamRole.Offensive) {
			_initialPlayerPositions = scenario.InitialOffensivePlayerPositions;
			_finalPlayerPositions = scenario.FinalOffensivePlayerPositions;

			// Any OffensivePasserId other than 2 leaves passer 1 in charge.
			_passer = _players[PlayerRole.OffensePasser1];
			if(scenario.OffensivePasserId == 2) {
				_passer = _players[PlayerRole.OffensePasser2];
			}

			_setter = _players[PlayerRole.OffenseSetter];

			// Any hitter code other than MiddleFront or RightFront falls back to the left-front
			// hitter.
			_hitter = _players[PlayerRole.OffenseLeftFrontHitter];
			if(scenario.HitterCode == HitterCode.MiddleFront) {
				_hitter = _players[PlayerRole.OffenseMiddleFrontHitter];
			} else if(scenario.HitterCode == HitterCode.RightFront) {
				_hitter = _players[PlayerRole.OffenseRightFrontHitter];
			}

			// Random.Range(-1, 1) > 0 gives about even odds between Set and JumpSet for the left
			// and middle hitters.
			_setType = SetType.Set;
			if(_hitter.Role == PlayerRole.OffenseRightFrontHitter) {
				_setType = SetType.BackSet;
			} else {
				float setTypeValue = UnityEngine.Random.Range(-1f, 1f);
				if(setTypeValue > 0f) {
					_setType = SetType.JumpSet;
				}
			}
			// Set and hit types are pushed into the agents here. GetPlayerSpecificTimesForScenario
			// then reads the agents' reach times, which must reflect these choices.
			_setter.Agent.SetType = _setType;

			_hitter.Agent.HitType = _hitType;
		} else {
			// All three front-row players are reset to plain Block.
			// GetPlayerSpecificTimesForScenario may have switched the middle blocker to an
			// approach block in an earlier scenario.
			_initialPlayerPositions = scenario.InitialDefensivePlayerPositions;
			_finalPlayerPositions = scenario.FinalDefensivePlayerPositions;

			_players[PlayerRole.DefenseLeftFront].Agent.BlockType = BlockType.Block;
			_players[PlayerRole.DefenseMiddleFront].Agent.BlockType = BlockType.Block;
			_players[PlayerRole.DefenseRightFront].Agent.BlockType = BlockType.Block;

			// The scenario's blocker map must contain all three front-row roles, or these lookups
			// throw.
			_blockersInfo[PlayerRole.DefenseLeftFront].NeedToBlock = scenario.DefensiveBlockersStatus[PlayerRole.DefenseLeftFront];
			_blockersInfo[PlayerRole.DefenseMiddleFront].NeedToBlock = scenario.DefensiveBlockersStatus[PlayerRole.DefenseMiddleFront];
			_blockersInfo[PlayerRole.DefenseRightFront].NeedToBlock = scenario.DefensiveBlockersStatus[PlayerRole.DefenseRightFront];
		}
	}
	
	/// <summary>
	/// Offense only, since it needs _passer, _setter and _hitter. It fills ballPositionData with
	/// start and end points and arc heights for the pass, set, hit and bounce. The out flag turns
	/// false only when a non-roll hit cannot clear the net under the allowed contact height.
	/// </summary>
	public void GetBallPositionData(BallPositionData ballPositionData, out bool isTargetPositionAcceptable) {
		isTargetPositionAcceptable = true;

		// get the player positions
		Vector3 passerPosition = _courtHelper.GetFloorPosition(CourtSide, _initialPlayerPositions[_passer.Role]);
		Vector3 setterPosition = _courtHelper.GetFloorPosition(CourtSide, _finalPlayerPositions[_setter.Role]);
		Vector3 hitterPosition = _courtHelper.GetFloorPosition(CourtSide, _finalPlayerPositions[_hitter.Role]);

		// compute directions
		Vector3 forward = _courtHelper.GetForwardDiretion(CourtSide);
		Vector3 right = _courtHelper.GetRightDiretion(CourtSide);

		// 0. update some common variables
		Vector3 passBallOffset = Vector3.zero;
		Vector3 setBallOffset = Vector3.zero;
		Vector3 hitBallOffset = Vector3.zero;
		// The forward offset is the same for every hit type and both genders. Only the ball offset
		// changes.
		float hitForwardOffset = 0f;
		if(AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male) {
			passBallOffset = BelvaZoCommon.kPassBallPositionOffsetForMen;
			switch (_setType) {
			case SetType.Set:
				setBallOffset = BelvaZoCommon.kSetBallPositionOffsetForMen;
				break;
			case SetType.BackSet:
				setBallOffset = BelvaZoCommon.kBackSetBallPositionOffsetForMen;
				break;
			case SetType.JumpSet:
				setBallOffset = BelvaZoCommon.kJumpSetBallPositionOffsetForMen;
				break;
			}

			switch(_hitType) {
			case HitType.Attack:
				hitBallOffset = BelvaZoCommon.kHitBallPositionOffsetForMen;
				hitForwardOffset = -0.049999952f;
				break;
			case HitType.OneHandedTip:
				hitBallOffset = BelvaZoCommon.kOneHandedTipHitBallPositionOffsetForMen;
				hitForwardOffset = -0.049999952f;
				break;
			case HitType.TwoHandedTip:
				hitBallOffset = BelvaZoCommon.kTwoHandedTipHitBallPositionOffsetForMen;
				hitForwardOffset = -0.049999952f;
				break;
			case HitType.RollShot:
				hitBallOffset = BelvaZoCommon.kRollHitBallPositionOffsetForMen;
				hitForwardOffset = -0.049999952f;
				break;
			}
		} else {
			passBallOffset = BelvaZoCommon.kPassBallPositionOffsetForWomen;
			switch (_setType) {
			case SetType.Set:
				setBallOffset = BelvaZoCommon.kSetBallPositionOffsetForWomen;
				break;
			case SetType.BackSet:
				setBallOffset = BelvaZoCommon.kBackSetBallPositionOffsetForWomen;
				break;
			case SetType.JumpSet:
				setBallOffset = BelvaZoCommon.kJumpSetBallPositionOffsetForWomen;
				break;
			}

			switch(_hitType) {
			case HitType.Attack:
				hitBallOffset = BelvaZoCommon.kHitBallPositionOffsetForWomen;
				hitForwardOffset = -0.049999952f;
				break;
			case HitType.OneHandedTip:
				hitBallOffset = BelvaZoCommon.kOneHandedTipHitBallPositionOffsetForWomen;
				hitForwardOffset = -0.049999952f;
				break;
			case HitType.TwoHandedTip:
				hitBallOffset = BelvaZoCommon.kTwoHandedTipHitBallPositionOffsetForWomen;
				hitForwardOffset = -0.049999952f;
				break;
			case HitType.RollShot:
				hitBallOffset = BelvaZoCommon.kRollHitBallPositionOffsetForWomen;
				hitForwardOffset = -0.049999952f;
				break;
			}
		}

		// 1. compute the set start height
		float setStartPositionDy = setBallOffset.y;
		if(_setType == SetType.JumpSet) {
			setStartPositionDy = UnityEngine.Random.Range(setStartPositionDy, _jumpSetStartPointMaximumHeight);
		}

		// 2. compute the target set height
		float targetHeightForSetFromNet = _netHeight + _setTrajectoryHeightFromNetInFeet * BelvaZoCommon.kFeetToMeter; // net height + 12" or 24"
		// The hit contact height starts 6 inches above the net and is raised to the set start
		// height if that is higher. The next check keeps it at least 0.05 under the set peak.
		// Example: net 2.43, peak 2.73 → start 2.60 gives 2.60, while start 2.80 gives 2.68.
		float setEndPositionDy = _netHeight + 0.1524f; // net height + 6"
		if(setStartPositionDy > setEndPositionDy) {
			setEndPositionDy = setStartPositionDy;
		}
		if(setEndPositionDy >= targetHeightForSetFromNet) // if setEndPositionDy > targetHeightForSetFromNet => setStartPositionDy is too high. Make setEndPositionDy slightly lower than targetHeightForSetFromNet.
		{
			setEndPositionDy = targetHeightForSetFromNet - 0.05f;
		}

		// 3. compute the hitter point
		hitterPosition += forward * hitForwardOffset;
		// This is the horizontal unit direction from the hitter to the target. If the target sits
		// right above the hitter, Unity's Normalize gives a zero vector, and the lateral axis
		// below is then zero too.
		Vector3 ballTargetDirection = _ballTargetPosition - hitterPosition; // ball target position - hitter position
		ballTargetDirection.y = 0f;
		ballTargetDirection.Normalize();

		// Up × direction is the horizontal axis to the right of the hit direction. For a direction
		// of (0,0,1) it is (1,0,0).
		Vector3 hitEndPositionRight = Vector3.Cross(Vector3.up, ballTargetDirection);
		hitEndPositionRight.Normalize();

		// The contact point sits beside the hitter by offset x, at the chosen height, and ahead
		// along the hit direction by offset z.
		Vector3 setEndPosition = hitterPosition + (hitEndPositionRight * hitBallOffset.x) + Vector3.up * setEndPositionDy + (ballTargetDirection * hitBallOffset.z);
		// The receiving point is pulled back from the target toward the hitter by the offset's z
		// and set at the offset's height.
		Vector3 idealReceivingPosition = _ballTargetPosition - (ballTargetDirection * BelvaZoCommon.kIdealReceivingPointOffsetFromPlayerPosition.z);
		idealReceivingPosition.y = BelvaZoCommon.kIdealReceivingPointOffsetFromPlayerPosition.y;
		// Non-roll hits are raised to the lowest contact height that clears the net, capped at the
		// lower of the set peak and the allowed maximum. Example: peak 2.73, maximum 3.2, required
		// 2.9 → cap 2.73, contact 2.68, flag false. The roll shot keeps its height and uses
		// minHeight later for its arc.
		float minHeight = TrajectoryHelper.GetSharedTrajectoryHelper().GetMinimumHeightToClearNet(_hitType, _netHeight, setEndPosition, idealReceivingPosition);
		if((_hitType != HitType.RollShot) && (setEndPositionDy < minHeight)) {
			setEndPositionDy = minHeight;
			float maximumHeightForHit = targetHeightForSetFromNet;
			if(targetHeightForSetFromNet > _maximumAllowedHitPointHeight) {
				maximumHeightForHit = _maximumAllowedHitPointHeight;
			}
			if(minHeight >= maximumHeightForHit) {
				setEndPositionDy = maximumHeightForHit - 0.05f;
				LogAgregator.Log("Not possible to clear Net - Hit Type : " + _hitType + " Net Height : " + _netHeight + " Max height : " + maximumHeightForHit + " Required height : " + minHeight);
				isTargetPositionAcceptable = false;
			}
			// The contact point is rebuilt, because the height it was built from has changed.
			setEndPosition = hitterPosition + (hitEndPositionRight * hitBallOffset.x) + Vector3.up * setEndPositionDy + (ballTargetDirection * hitBallOffset.z);
		}
		// The landing point is taken from the final contact point, so it follows any height
		// adjustment above.
		Vector3 hitEndPosition = TrajectoryHelper.GetSharedTrajectoryHelper().GetBallLandingPosition(_hitType, _netHeight, setEndPosition, idealReceivingPosition);
		// Always positive: every path keeps the contact height below the set peak.
		float setHeight = targetHeightForSetFromNet - setEndPositionDy;

		// 4. compute bounce position
		Vector3 bounceDirection = hitEndPosition - setEndPosition;
		bounceDirection.y = 0f;
		bounceDirection.Normalize();

		Vector3 bounceEndPosition = hitEndPosition + bounceDirection * kBallBounceDistance;

		// 5. update start and end positions
		ballPositionData.PassStartPosition = passerPosition + (right * passBallOffset.x) + Vector3.up * passBallOffset.y + (forward * passBallOffset.z);
		ballPositionData.PassHeight = BelvaZoCommon.kPassTrajectoryHeightInFeet * BelvaZoCommon.kFeetToMeter; // 1 ft

		ballPositionData.SetStartPosition = setterPosition + (right * setBallOffset.x) + Vector3.up * setStartPositionDy + (forward * setBallOffset.z);
		ballPositionData.SetHeight = setHeight;

		ballPositionData.HitStartPosition = setEndPosition;
		ballPositionData.HitEndPosition = hitEndPosition;
		
		ballPositionData.BounceEndPosition = bounceEndPosition;
		ballPositionData.BounceHeight = kBallBounceHeight;
		
		ballPositionData.IdealReceivingPosition = idealReceivingPosition;

		// A roll shot gets an arc tall enough to reach minHeight, with kBallBounceHeight as a
		// floor. Example: minHeight 3.0 and contact 2.8 give 0.2, which is raised to 0.5. Every
		// other hit type gets 0.
		if(_hitType == HitType.RollShot) {
			ballPositionData.HitHeight = minHeight - setEndPositionDy;
			if(ballPositionData.HitHeight < kBallBounceHeight) {
				ballPositionData.HitHeight = kBallBounceHeight;
			}
		} else {
			ballPositionData.HitHeight = 0f;
		}
	}
	
	/// <summary>
	/// Computes reach and travel times for the offense, or jump heights and run plans for the
	/// defence's blockers. It must follow ConfigureForScenario, and on offense it reads agent
	/// values set there.
	/// </summary>
	public void GetPlayerSpecificTimesForScenario() {
		if(CurrentRole == TeamRole.Offensive) {
			_timeToReachForBallInPass = PlayerAgent.kTimeToReachForBallInPass;
			_timeToReachForBallInSet = _setter.Agent.TimeToReachForBallInSet;
			_timeToReachForBallInHit = _hitter.Agent.TimeToReachForBallInHit;
			
		    // get hitter's min and max position
			Vector2 initialPositionNormalized = _initialPlayerPositions[_hitter.Role];
			Vector2 finalPositionNormalized = _finalPlayerPositions[_hitter.Role];
			Vector3 initialPosition = _courtHelper.GetFloorPosition(CourtSide, initialPositionNormalized);
			Vector3 finalPosition = _courtHelper.GetFloorPosition(CourtSide, finalPositionNormalized);
			
			// update final position based on hit type
			float shiftAwayDistance = 2.5f;
			switch(_hitType) {
			case HitType.Attack:
				shiftAwayDistance = BelvaZoCommon.kHitLocomotionForwardDistance;
				break;
			case HitType.OneHandedTip:
				shiftAwayDistance = BelvaZoCommon.kOneHandedTipHitLocomotionForwardDistance;
				break;
			case HitType.TwoHandedTip:
				shiftAwayDistance = BelvaZoCommon.kTwoHandedTipHitLocomotionForwardDistance;
				break;
			case HitType.RollShot:
				shiftAwayDistance = BelvaZoCommon.kRollHitLocomotionForwardDistance;
				break;
			}
			// The hitter's run ends behind its final spot by a distance set by the hit type. That
			// end point is used both for timing and for _endPositionForHitterLocomotion.
			Vector3 updatedFinalPosition = finalPosition + (_courtHelper.GetBackwardDiretion(CourtSide) * shiftAwayDistance);
			
			// compute time needed to reach final position
			float timeToCompleteLocomotionDistance = GetTimeToCompleteLocomotion(initialPosition, updatedFinalPosition);
			_timeToCompleteLocomotionForHitter = timeToCompleteLocomotionDistance + 0.1f;
			
			_endPositionForHitterLocomotion = _courtHelper.GetNormalizedPosition(CourtSide, updatedFinalPosition);
			
			
			// get setter's min and max position
			Vector2 initialPositionNormalizedSetter = _initialPlayerPositions[_setter.Role];
			Vector2 finalPositionNormalizedSetter = _finalPlayerPositions[_setter.Role];
			Vector3 initialPositionSetter = _courtHelper.GetFloorPosition(CourtSide, initialPositionNormalizedSetter);
			Vector3 finalPositionSetter = _courtHelper.GetFloorPosition(CourtSide, finalPositionNormalizedSetter);
			
			// compute time needed to reach final position
			timeToCompleteLocomotionDistance = GetTimeToCompleteLocomotion(initialPositionSetter, finalPositionSetter);
			// The setter runs straight from its initial spot to its final spot, with the same 0.1
			// s margin. The pass and the setter's snap are both timed by this value.
			_timeToCompleteLocomotionForSetter = timeToCompleteLocomotionDistance + 0.1f;
		} else {
			// get jump height
			float jumpHeight = 0f;
			if((_hitType == HitType.OneHandedTip || _hitType == HitType.TwoHandedTip) && (_setTrajectoryHeightFromNetInFeet < 3f)) {
				if(AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male) {
					jumpHeight = BelvaZoCommon.kMinimumBlockJumpHeightForMen;
				} else {
					jumpHeight = BelvaZoCommon.kMinimumBlockJumpHeightForWomen;
				}
			} else {
				if(AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male) {
					jumpHeight = UnityEngine.Random.Range(BelvaZoCommon.kMinimumBlockJumpHeightForMen, BelvaZoCommon.kMaximumBlockJumpHeightForMen);
				} else {
					jumpHeight = UnityEngine.Random.Range(BelvaZoCommon.kMinimumBlockJumpHeightForWomen, BelvaZoCommon.kMaximumBlockJumpHeightForWomen);
				}
			}

			// The left-front blocker runs straight to its final spot. Its world and normalized end
			// points are stored for _SimulateBlockForLeftFront.
			if(_blockersInfo[PlayerRole.DefenseLeftFront].NeedToBlock) {
				PlayerRole leftFrontPlayerRole = PlayerRole.DefenseLeftFront;
				Vector2 initialPositionNormalized = _initialPlayerPositions[leftFrontPlayerRole];
				Vector2 finalPositionNormalized = _finalPlayerPositions[leftFrontPlayerRole];
				Vector3 initialPosition = _courtHelper.GetFloorPosition(CourtSide, initialPositionNormalized);
				Vector3 finalPosition = _courtHelper.GetFloorPosition(CourtSide, finalPositionNormalized);
				float timeToCompleteLocomotion = GetTimeToCompleteLocomotion(initialPosition, finalPosition) + 0.1f;
				_blockersInfo[leftFrontPlayerRole].JumpHeight = jumpHeight;
				_blockersInfo[leftFrontPlayerRole].TimeToCompleteLocomotion = timeToCompleteLocomotion;
				_blockersInfo[leftFrontPlayerRole].LocomotionEndPosition = finalPosition;
				_blockersInfo[leftFrontPlayerRole].LocomotionEndPositionNormalized = finalPositionNormalized;
			}

			if(_blockersInfo[PlayerRole.DefenseMiddleFront].NeedToBlock) {
				PlayerRole middleFrontPlayerRole = PlayerRole.DefenseMiddleFront;
				Vector2 initialPositionNormalized = _initialPlayerPositions[middleFrontPlayerRole];
				Vector2 finalPositionNormalized = _finalPlayerPositions[middleFrontPlayerRole];
				Vector3 initialPosition = _courtHelper.GetFloorPosition(CourtSide, initialPositionNormalized);
				Vector3 finalPosition = _courtHelper.GetFloorPosition(CourtSide, finalPositionNormalized);

				// When the middle front hitter attacks, the middle blocker keeps its final spot
				// and the block type set in ConfigureForScenario.
				Vector3 updatedFinalPosition = finalPosition;
				if(_hitterCode != HitterCode.MiddleFront) {
					float shiftDistance = BelvaZoCommon.kBlockLocomotionSideDistance;
					// An increasing normalized x gives BlockWithApproachRight and shifts the end
					// point along the court's left direction. An equal or decreasing x gives
					// BlockWithApproachLeft and shifts it right.
					if(finalPositionNormalized.x > initialPositionNormalized.x) {
						_players[middleFrontPlayerRole].Agent.BlockType = BlockType.BlockWithApproachRight;
						updatedFinalPosition = finalPosition + _courtHelper.GetLeftDiretion(CourtSide) * shiftDistance;
					} else {
						_players[middleFrontPlayerRole].Agent.BlockType = BlockType.BlockWithApproachLeft;
						updatedFinalPosition = finalPosition + _courtHelper.GetRightDiretion(CourtSide) * shiftDistance;
					}
				}
				
				// MoveTo takes normalized coordinates, so the shifted world point is converted
				// back.
				Vector2 updatedFinalPositionNormalized = _courtHelper.GetNormalizedPosition(CourtSide, updatedFinalPosition);
				
				float timeToCompleteLocomotion = GetTimeToCompleteLocomotion(initialPosition, updatedFinalPosition) + 0.1f;
				_blockersInfo[middleFrontPlayerRole].JumpHeight = jumpHeight;
				_blockersInfo[middleFrontPlayerRole].TimeToCompleteLocomotion = timeToCompleteLocomotion;
				_blockersInfo[middleFrontPlayerRole].LocomotionEndPosition = updatedFinalPosition;
				_blockersInfo[middleFrontPlayerRole].LocomotionEndPositionNormalized = updatedFinalPositionNormalized;
			}

			// The right-front blocker is handled like the left-front one, with no sideways shift.
			if(_blockersInfo[PlayerRole.DefenseRightFront].NeedToBlock) {
				PlayerRole rightFrontPlayerRole = PlayerRole.DefenseRightFront;
				Vector2 initialPositionNormalized = _initialPlayerPositions[rightFrontPlayerRole];
				Vector2 finalPositionNormalized = _finalPlayerPositions[rightFrontPlayerRole];
				Vector3 initialPosition = _courtHelper.GetFloorPosition(CourtSide, initialPositionNormalized);
				Vector3 finalPosition = _courtHelper.GetFloorPosition(CourtSide, finalPositionNormalized);
				float timeToCompleteLocomotion = GetTimeToCompleteLocomotion(initialPosition, finalPosition) + 0.1f;
				_blockersInfo[rightFrontPlayerRole].JumpHeight = jumpHeight;
				_blockersInfo[rightFrontPlayerRole].TimeToCompleteLocomotion = timeToCompleteLocomotion;
				_blockersInfo[rightFrontPlayerRole].LocomotionEndPosition = finalPosition;
				_blockersInfo[rightFrontPlayerRole].LocomotionEndPositionNormalized = finalPositionNormalized;
			}
		}
	}
	
	/// <summary>
	/// Needs ConfigureForScenario first, and every role must be in the initial position map. Each
	/// player is faced, placed, shown and reset.
	/// </summary>
	public void SetPlayersAtInitialPosition() {
		Quaternion rotation = Quaternion.Euler(0, 90, 0);
		if(CourtSide == 2) {
			rotation = Quaternion.Euler(0, -90, 0);
		}

		foreach(PlayerRole role in _players.Keys) {
			PlayerController playerController = _players[role];
			Vector2 pos = _initialPlayerPositions[role];
			playerController.transform.rotation = rotation;
			playerController.transform.position = _courtHelper.GetFloorPosition(CourtSide, pos);
			playerController.Show();
			playerController.Reset();
		}

		if(CurrentRole == TeamRole.Offensive) {
			// Only the three players who touch the ball are marked as primary on offense.
			_passer.AnimationController.IsInPrimaryRole = true;
			_setter.AnimationController.IsInPrimaryRole = true;
			_hitter.AnimationController.IsInPrimaryRole = true;
		}
		else
		{
			// SetUserControlledPlayer must have run, or this dereferences null. The other
			// front-row defenders get IdleIndex 2, and the block and other-player coroutines later
			// set it back to 0.
			_userControlledPlayer.AnimationController.IsInPrimaryRole = true;
			
			if(_userControlledPlayer.Role != PlayerRole.DefenseLeftFront) {
				_players[PlayerRole.DefenseLeftFront].AnimationController.PlayerAnimator.SetFloat("IdleIndex", 2f);
			}
			
			if(_userControlledPlayer.Role != PlayerRole.DefenseMiddleFront) {
				_players[PlayerRole.DefenseMiddleFront].AnimationController.PlayerAnimator.SetFloat("IdleIndex", 2f);
			}
			
			if(_userControlledPlayer.Role != PlayerRole.DefenseRightFront) {
				_players[PlayerRole.DefenseRightFront].AnimationController.PlayerAnimator.SetFloat("IdleIndex", 2f);
			}
		}
	}
	
	/// <summary>
	/// All four coroutines start in the same frame, and each waits its own delay counted from now.
	/// The pass fires when the setter arrives, and the set and hit waits are worked back from the
	/// ball's flight times.
	/// </summary>
	public void SimulateOffense() {
		StartCoroutine(_SimulateOffensePass());

		StartCoroutine(_SimulateOffenseSet());
		StartCoroutine(_SimulateOffenseHit());
		StartCoroutine(_SimulateOffenseOthers());
	}
	
	public void CompleteOffenseSimulation(bool freeze) {
		OnOffenseSimulationComplete();
	}

	/// <summary>
	/// Blocks for AI-controlled front-row players are scheduled at once. The remaining defenders
	/// move after the pass lands.
	/// </summary>
	public void SimulateDefense() {
		_SimulateDefenseBlock();
		StartCoroutine(_SimulateDefenseOthers());
	}

	public void CompleteDefenseSimulation(bool freeze) {
		OnDefenseSimulationComplete();
	}

	/// <summary>
	/// The user-controlled player is left alone, so it keeps responding while the others stop.
	/// </summary>
	public void Freeze() {
		foreach(PlayerController player in _players.Values) {
			if(player != _userControlledPlayer) {
				player.Freeze();
			}
		}
	}
	
	public void UnFreeze() {
		foreach(PlayerController player in _players.Values) {
			if(player != _userControlledPlayer) {
				player.UnFreeze();
			}
		}
	}

	/// <summary>
	/// Coroutines are stopped before players are reset, so no scheduled pass, set, hit or move runs
	/// after the reset.
	/// </summary>
	public void Reset() {
		StopAllCoroutines();

		foreach(PlayerController player in _players.Values) {
			player.Reset();
		}
	}
	
	public void EnterSlowMotion() {
		foreach(PlayerController player in _players.Values) {
			if(player != _userControlledPlayer) {
				player.EnterSlowMotion();
			}
		}
	}
	
	public void ExitSlowMotion() {
		foreach(PlayerController player in _players.Values) {
			if(player != _userControlledPlayer) {
				player.ExitSlowMotion();
			}
		}
	}

	public void ShowGhostPlayer() {
		if(_ghostPlayer != null) {
			_ghostPlayer.Show();
		}
	}

	/// <summary>
	/// Waits out the setter's run so the pass is made once the setter is in place. After the pass
	/// animation, the passer walks to its final spot.
	/// </summary>
	private IEnumerator _SimulateOffensePass() {
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(_timeToCompleteLocomotionForSetter);

		_passer.DoOffensivePass();
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(PlayerAgent.kPassDuration);

		_passer.MoveTo(_finalPlayerPositions[_passer.Role]);
	}

	/// <summary>
	/// The setter starts running at once and is snapped to the exact final point when its time is
	/// up, which removes any leftover movement error. It then faces the court's left direction.
	/// </summary>
	private IEnumerator _SimulateOffenseSet() {
		Vector2 finalPositionNormalized = _finalPlayerPositions[_setter.Role];
		Vector3 finalPosition = _courtHelper.GetFloorPosition(CourtSide, finalPositionNormalized);
		_setter.MoveTo(finalPositionNormalized);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(_timeToCompleteLocomotionForSetter);

		_setter.StopMoveToPosition();
		_setter.transform.position = finalPosition;
		Vector3 leftSide = _courtHelper.GetLeftDiretion(CourtSide);
		_setter.transform.LookAt(_setter.transform.position + leftSide);
		
		// The set starts its reach so that contact meets the arriving pass. Example: pass reach
		// 0.3 + flight 1.0 − set reach 0.4 gives a wait of 0.9 s after the setter arrives.
		float timeToWaitForSetAfterPassStart = _timeToReachForBallInPass + _ballTrajectoryData.PassTrajectoryData.FlightTime - _timeToReachForBallInSet;
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWaitForSetAfterPassStart);

		_setter.DoSet(_ballTrajectoryData.SetTrajectoryData.StartPosition.y);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(_setter.Agent.SetDuration);

		// After the set, the setter turns to face the hit contact point horizontally.
		Vector3 lookAtPoint = _ballTrajectoryData.HitTrajectoryData.StartPosition;
		lookAtPoint.y = _setter.transform.position.y;
		_setter.transform.LookAt(lookAtPoint);
	}

	/// <summary>
	/// Works backward so that the hitter's run plus reach ends just as the set arrives. Example:
	/// setter 1.2 + reach 0.3 + pass 1.0 + set 1.1 = 3.6. With a run of 0.9 and a reach of 0.4, the
	/// wait is 2.3, the hit starts at 3.2 and contact comes at 3.6.
	/// </summary>
	private IEnumerator _SimulateOffenseHit() {
		// time to wait = (time to complete locomotion of the hitter  + time to reach for the ball) - 
		//			  		  (time to complete locomotion of the setter + time to pass flight + time to set flight)
		
		float totalTime = _timeToCompleteLocomotionForSetter + _timeToReachForBallInPass + _ballTrajectoryData.PassTrajectoryData.FlightTime + _ballTrajectoryData.SetTrajectoryData.FlightTime;
		float timeToWait = totalTime - (_timeToCompleteLocomotionForHitter + _timeToReachForBallInHit);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWait);
		
		_hitter.MoveTo(_endPositionForHitterLocomotion);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(_timeToCompleteLocomotionForHitter);

		_hitter.StopMoveToPosition();
		// The hitter is snapped to the planned end point so the hit animation starts from the
		// exact spot the ball path was built for.
		_hitter.transform.position = _courtHelper.GetFloorPosition(CourtSide, _endPositionForHitterLocomotion);

		_hitter.DoHit(_ballTrajectoryData.HitTrajectoryData.StartPosition.y);
	}
	
	/// <summary>
	/// Players not involved in the ball move to their final spots 0.1 s after the pass reaches the
	/// setter.
	/// </summary>
	private IEnumerator _SimulateOffenseOthers() {
		float timeToWait = _timeToCompleteLocomotionForSetter + _timeToReachForBallInPass + _ballTrajectoryData.PassTrajectoryData.FlightTime;
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWait + 0.1f);
		
		foreach(PlayerRole role in _players.Keys) {
			PlayerController player = _players[role];
			if(player != _passer && player != _setter && player != _hitter) {
				Vector2 position = _finalPlayerPositions[role];
				player.MoveTo(position);
			}
		}
	}
	
	/// <summary>
	/// Only front-row defenders that must block and are not controlled by the user get a scheduled
	/// block.
	/// </summary>
	private void _SimulateDefenseBlock() {
		if((_userControlledPlayer.Role != PlayerRole.DefenseLeftFront) && _blockersInfo[PlayerRole.DefenseLeftFront].NeedToBlock) {
			StartCoroutine(_SimulateBlockForLeftFront());
		}
		
		if((_userControlledPlayer.Role != PlayerRole.DefenseMiddleFront) && _blockersInfo[PlayerRole.DefenseMiddleFront].NeedToBlock) {
			StartCoroutine(_SimulateBlockForMiddleFront());
		}
		
		if((_userControlledPlayer.Role != PlayerRole.DefenseRightFront) && _blockersInfo[PlayerRole.DefenseRightFront].NeedToBlock) {
			StartCoroutine(_SimulateBlockForRightFront());
		}
	}
	
	/// <summary>
	/// Waits until 0.1 s after the pass lands. It then moves every defender except the user and the
	/// active blockers, and resets their idle pose.
	/// </summary>
	private IEnumerator _SimulateDefenseOthers() {
		float timeToWait = _timeToCompleteLocomotionForSetter + _timeToReachForBallInPass + _ballTrajectoryData.PassTrajectoryData.FlightTime;
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWait + 0.1f);
		
		foreach(PlayerRole role in _players.Keys) {
			PlayerController player = _players[role];
			if(player == _userControlledPlayer || ((role == PlayerRole.DefenseLeftFront && _blockersInfo[role].NeedToBlock) || (role == PlayerRole.DefenseMiddleFront && _blockersInfo[role].NeedToBlock) || (role == PlayerRole.DefenseRightFront && _blockersInfo[role].NeedToBlock))) {
				continue;
			}
			
			Vector2 position = _finalPlayerPositions[role];
			player.MoveTo(position);
			player.AnimationController.PlayerAnimator.SetFloat("IdleIndex", 0f);
		}
	}
	
	/// <summary>
	/// The wait uses the same formula as the hitter's, so the blocker's run and reach end as the
	/// set arrives. The run plan comes from GetPlayerSpecificTimesForScenario.
	/// </summary>
	private IEnumerator _SimulateBlockForLeftFront() {
		PlayerRole role = PlayerRole.DefenseLeftFront;
		PlayerController player = _players[role];
		Vector3 endPos = _blockersInfo[role].LocomotionEndPosition;
		Vector2 endPosNormalized = _blockersInfo[role].LocomotionEndPositionNormalized;
		float timeToCompleteLocomotion = _blockersInfo[role].TimeToCompleteLocomotion;
		float timeToReachForBall = player.Agent.TimeToReachForBallInBlock;
		
		// time to wait = (time to complete locomotion of the left front defense + time to reach for the ball of left front defense) -
		// 				  (time to complete locomotion of the setter + time to pass flight + time to set flight)
		float totalTime = _timeToCompleteLocomotionForSetter + _timeToReachForBallInPass + _ballTrajectoryData.PassTrajectoryData.FlightTime + _ballTrajectoryData.SetTrajectoryData.FlightTime;
		float timeToWait = totalTime - (timeToCompleteLocomotion + timeToReachForBall);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWait);
		
		// move to the end pos
		player.MoveTo(endPosNormalized);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToCompleteLocomotion);
		
		player.StopMoveToPosition();
		// The blocker is snapped to the stored world end point before jumping, so the block starts
		// from the planned spot.
		player.transform.position = endPos;
		player.DoBlock(_blockersInfo[role].JumpHeight);
		// other players should be in the same mode
		player.AnimationController.PlayerAnimator.SetFloat("IdleIndex", 0f);
	}
	
	/// <summary>
	/// Works like the left-front block. The stored end point may include the sideways shift, and
	/// the approach block type was chosen earlier.
	/// </summary>
	private IEnumerator _SimulateBlockForMiddleFront() {
		PlayerRole role = PlayerRole.DefenseMiddleFront;
		PlayerController player = _players[role];
		Vector3 endPos = _blockersInfo[role].LocomotionEndPosition;
		Vector2 endPosNormalized = _blockersInfo[role].LocomotionEndPositionNormalized;
		float timeToCompleteLocomotion = _blockersInfo[role].TimeToCompleteLocomotion;
		float timeToReachForBall = player.Agent.TimeToReachForBallInBlock;
		
		// time to wait = (time to complete locomotion of the middle front defense + time to reach for the ball of middle front defense) -
		// 				  (time to complete locomotion of the setter + time to pass flight + time to set flight)
		float totalTime = _timeToCompleteLocomotionForSetter + _timeToReachForBallInPass + _ballTrajectoryData.PassTrajectoryData.FlightTime + _ballTrajectoryData.SetTrajectoryData.FlightTime;
		float timeToWait = totalTime - (timeToCompleteLocomotion + timeToReachForBall);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWait);
		
		// move to the end pos
		player.MoveTo(endPosNormalized);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToCompleteLocomotion);
		
		player.StopMoveToPosition();
		player.transform.position = endPos;
		player.DoBlock(_blockersInfo[role].JumpHeight);
		// other players should be in the same mode
		player.AnimationController.PlayerAnimator.SetFloat("IdleIndex", 0f);
	}
	
	/// <summary>
	/// Works like the left-front block, using the right-front entry in the blocker info.
	/// </summary>
	private IEnumerator _SimulateBlockForRightFront() {
		PlayerRole role = PlayerRole.DefenseRightFront;
		PlayerController player = _players[role];
		Vector3 endPos = _blockersInfo[role].LocomotionEndPosition;
		Vector2 endPosNormalized = _blockersInfo[role].LocomotionEndPositionNormalized;
		float timeToCompleteLocomotion = _blockersInfo[role].TimeToCompleteLocomotion;
		float timeToReachForBall = player.Agent.TimeToReachForBallInBlock;
		
		// time to wait = (time to complete locomotion of the right front defense + time to reach for the ball of right front defense) -
		// 				  (time to complete locomotion of the setter + time to pass flight + time to set flight)
		float totalTime = _timeToCompleteLocomotionForSetter + _timeToReachForBallInPass + _ballTrajectoryData.PassTrajectoryData.FlightTime + _ballTrajectoryData.SetTrajectoryData.FlightTime;
		float timeToWait = totalTime - (timeToCompleteLocomotion + timeToReachForBall);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToWait);
		
		// move to the end pos
		player.MoveTo(endPosNormalized);
		yield return PausableWaitManager.NewPausableWait().WaitForSeconds(timeToCompleteLocomotion);
		
		player.StopMoveToPosition();
		player.transform.position = endPos;
		player.DoBlock(_blockersInfo[role].JumpHeight);
		// other players should be in the same mode
		player.AnimationController.PlayerAnimator.SetFloat("IdleIndex", 0f);
	}
	
	/// <summary>
	/// The x and z distances each get a speed stage from the same two thresholds, and the two times
	/// are added, not combined as a diagonal. Example: dx 3 and dz 4, both at a speed s, take 7/s
	/// rather than 5/s. Zero distance takes 0.
	/// </summary>
	private float GetTimeToCompleteLocomotion(Vector3 startPosition, Vector3 endPosition) {
		Vector3 distanceVector = endPosition - startPosition;
		float distanceX = Mathf.Abs(distanceVector.x);
		float distanceZ = Mathf.Abs(distanceVector.z);
		
		float speedX = BelvaZoCommon.kLocomotionSpeedStage1;
		if(distanceX > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage2) {
			speedX = BelvaZoCommon.kLocomotionSpeedStage3;
		} else if(distanceX > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage1) {
			speedX = BelvaZoCommon.kLocomotionSpeedStage2;
		}
		
		float speedZ = BelvaZoCommon.kLocomotionSpeedStage1;
		if(distanceZ > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage2) {
			speedZ = BelvaZoCommon.kLocomotionSpeedStage3;
		} else if(distanceZ > BelvaZoCommon.kMaxDistanceForLocomotionSpeedStage1) {
			speedZ = BelvaZoCommon.kLocomotionSpeedStage2;
		}
		
		float timeToMoveAlongX = distanceX / speedX;
		float timeToMoveAlongZ = distanceZ / speedZ;
		return  timeToMoveAlongX + timeToMoveAlongZ;
	}
	
	/// <summary>
	/// Each raiser checks for subscribers first, so raising an event with no handlers does nothing.
	/// </summary>
	private void OnOffensivePassBallLeftHand() {
		if(OffensivePassBallLeftHand != null) {
			OffensivePassBallLeftHand(this, System.EventArgs.Empty);
		}
	}

	private void OnOffensiveSetBallLeftHand() {
		if(OffensiveSetBallLeftHand != null) {
			OffensiveSetBallLeftHand(this, System.EventArgs.Empty);
		}
	}

	private void OnOffensiveHitBallLeftHand() {
		if(OffensiveHitBallLeftHand != null) {
			OffensiveHitBallLeftHand(this, System.EventArgs.Empty);
		}
	}

	private void OnOffenseSimulationComplete(){
		if(OffenseSimulationComplete != null ) { 
			OffenseSimulationComplete(this, System.EventArgs.Empty);
		}
	}
	
	private void OnDefenseSimulationComplete(){
		if(DefenseSimulationComplete != null ) { 
			DefenseSimulationComplete(this, System.EventArgs.Empty);
		}
	}

	/// <summary>
	/// Any player's pass event is passed on as this team's event. The sender player is dropped.
	/// </summary>
	void PlayerController_OffensivePassBallLeftHand (object sender, System.EventArgs args)
	{
		OnOffensivePassBallLeftHand();
	}

	void PlayerController_OffensiveSetBallLeftHand (object sender, System.EventArgs args)
	{
		OnOffensiveSetBallLeftHand();
	}

	void PlayerController_OffensiveHitBallLeftHand (object sender, System.EventArgs args)
	{
		// Before the event is passed on, the hitter's animator turns toward the hit landing point
		// at the hitter's own height, so the model faces where the ball goes.
		Vector3 hitEndPos = _ballTrajectoryData.HitTrajectoryData.EndPosition;
		hitEndPos.y = _hitter.transform.position.y;
		_hitter.AnimationController.PlayerAnimator.transform.LookAt(hitEndPos);
		OnOffensiveHitBallLeftHand();
	}

	/// <summary>
	/// When a player finishes MoveTo, it turns toward the hit contact point at ground level. The
	/// setter, the attacking hitter, the user-controlled defender and active blockers are not
	/// turned. This reads _ballTrajectoryData for every player, and the defensive cases also read
	/// _userControlledPlayer.
	/// </summary>
	void PlayerController_MoveToPositionCompleted (object sender, System.EventArgs args)
	{
		PlayerController player = (PlayerController)sender;
		Vector3 hitStartPosition = _ballTrajectoryData.HitTrajectoryData.StartPosition;
		hitStartPosition.y = _courtHelper.GetGroundHeight();
		switch(player.Role) {
		case PlayerRole.OffensePasser1:
			player.transform.LookAt(hitStartPosition);
			break;

		case PlayerRole.OffensePasser2:
			player.transform.LookAt(hitStartPosition);
			break;
			
		case PlayerRole.OffenseSetter:
			break;
			
		case PlayerRole.OffenseLeftFrontHitter:
			if(_hitterCode != HitterCode.LeftFront) {
				player.transform.LookAt(hitStartPosition);
			}
			break;
			
		case PlayerRole.OffenseMiddleFrontHitter:
			if(_hitterCode != HitterCode.MiddleFront) {
				player.transform.LookAt(hitStartPosition);
			}
			break;
			
		case PlayerRole.OffenseRightFrontHitter:
			if(_hitterCode != HitterCode.RightFront) {
				player.transform.LookAt(hitStartPosition);
			}
			break;
			
		case PlayerRole.DefenseLeftFront:
			if((_userControlledPlayer.Role != PlayerRole.DefenseLeftFront) && !_blockersInfo[PlayerRole.DefenseLeftFront].NeedToBlock) {
				player.transform.LookAt(hitStartPosition);
			}
			break;
			
		case PlayerRole.DefenseMiddleFront:
			if((_userControlledPlayer.Role != PlayerRole.DefenseMiddleFront) && !_blockersInfo[PlayerRole.DefenseMiddleFront].NeedToBlock) {
				player.transform.LookAt(hitStartPosition);
			}
			break;
			
		case PlayerRole.DefenseRightFront:
			if((_userControlledPlayer.Role != PlayerRole.DefenseRightFront) && !_blockersInfo[PlayerRole.DefenseRightFront].NeedToBlock) {
				player.transform.LookAt(hitStartPosition);
			}
			break;
		}
	}
}
