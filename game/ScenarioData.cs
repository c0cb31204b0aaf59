/*
 * Builds the fixed description of one play from a ScenarioCode. The constructor first adds the
 * same starting spots for twelve roles to every instance. A large switch on the code then sets the
 * setting codes the scenario applies to, a texture code, the acting front hitter and the hit type,
 * and adds end positions for each offensive and defensive role; for the earlier scenarios it also
 * sets a cover type and a block-closed flag. A second switch runs after the first because it reads
 * the hitter chosen there, and it derives which front-row defenders block. Ball target, passer id
 * and setting code are left at defaults for callers to fill through setters. The dictionaries and
 * array are handed out by reference, so a caller's edits change this object's state.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenarioData
{
	/// <summary>
	/// Scenario identity passed to the constructor and read back through Code; it is the only input
	/// the constructor's first switch uses.
	/// </summary>
	private ScenarioCode _scenarioCode;
	/// <summary>
	/// The constructor never assigns this, so it reads as (0,0) until a caller sets
	/// BallTargetPosition.
	/// </summary>
	private Vector2 _ballTargetPosition;
	/// <summary>
	/// Also left at 0 by the constructor; only the OffensivePasserId setter changes it.
	/// </summary>
	private int _offensivePasserId;

	/// <summary>
	/// Null until set through SettingCode; the constructor only records which codes apply, in
	/// _applicableSettingCodes, and does not pick one.
	/// </summary>
	private string _settingCode;
	/// <summary>
	/// Every scenario case and the default branch assign this, so the blocker switch at the end of
	/// the constructor always has a value to read; there is no setter, which keeps it matching
	/// _defensiveBlockersStatus.
	/// </summary>
	private HitterCode _hitterCode;
	/// <summary>
	/// Set per case, but a code that reaches the default branch leaves it at the enum's zero value;
	/// unlike _hitterCode it has a public setter, and changing it updates no other field.
	/// </summary>
	private HitType _hitType;
	/// <summary>
	/// Plain text, "Line" or "Cross Court" in the shown cases; only scenarios 001 through 10a
	/// assign it, and the rest leave it null.
	/// </summary>
	private string _coverType;
	/// <summary>
	/// Assigned only in the same cases as _coverType; other scenarios keep the bool default of
	/// false, so false here can mean an open block or that no value was given.
	/// </summary>
	private bool _wasBlockClosed;
	/// <summary>
	/// Equals the suffix of the scenario code, e.g. Scenario002a gives "002a" and Scenario10a gives
	/// "10a"; it stays null after the default branch.
	/// </summary>
	private string _scenarioTextureCode;
	/// <summary>
	/// A new array per instance listing the setting codes the scenario applies to; whole groups of
	/// scenarios repeat the same list, and the default branch leaves it null.
	/// </summary>
	private string[] _applicableSettingCodes;

	/// <summary>
	/// Filled with the same six offensive roles for every scenario before the switch runs, so it is
	/// never empty after construction.
	/// </summary>
	private Dictionary<PlayerRole, Vector2> _initialOffensivePlayerPositions;
	/// <summary>
	/// Holds the six defensive roles with starting spots that do not vary with the scenario code.
	/// </summary>
	private Dictionary<PlayerRole, Vector2> _initialDefensivePlayerPositions;

	/// <summary>
	/// Per-scenario end positions for the six offensive roles; empty when the code falls to the
	/// default branch, so a lookup by role then finds nothing.
	/// </summary>
	private Dictionary<PlayerRole, Vector2> _finalOffensivePlayerPositions;
	/// <summary>
	/// End positions for the six defensive roles, filled by the same switch and equally empty after
	/// the default branch.
	/// </summary>
	private Dictionary<PlayerRole, Vector2> _finalDefensivePlayerPositions;

	/// <summary>
	/// Maps each of the three front defensive roles to whether it blocks, derived from _hitterCode
	/// in the constructor's second switch; back-row roles are never keys.
	/// </summary>
	private Dictionary<PlayerRole, bool> _defensiveBlockersStatus;

	/// <summary>
	/// Works in three stages in order: create the five dictionaries, add the shared starting
	/// positions, then switch on the scenario code and afterwards on the resulting hitter.
	/// Dictionary.Add throws if a role is added twice to the same dictionary, so each case may name
	/// a role only once, and nothing clears the dictionaries, so loading another scenario needs a
	/// new instance.
	/// </summary>
	public ScenarioData (ScenarioCode scenarioCode)
	{
		// Stored before the switch so Code returns the passed value even for a code that only
		// reaches the default branch.
		_scenarioCode = scenarioCode;

		// The dictionaries are created before any Add call; every later step writes into these
		// instances, and the public getters hand out these same objects.
		_initialOffensivePlayerPositions = new Dictionary<PlayerRole, Vector2> ();
		_initialDefensivePlayerPositions = new Dictionary<PlayerRole, Vector2> ();

		// End positions start empty; only the scenario switch fills them, so an unmatched code
		// leaves them without entries.
		_finalOffensivePlayerPositions = new Dictionary<PlayerRole, Vector2> ();
		_finalDefensivePlayerPositions = new Dictionary<PlayerRole, Vector2> ();

		// Created empty here and filled only after the scenario switch has fixed the hitter.
		_defensiveBlockersStatus = new Dictionary<PlayerRole, bool> ();

		/// Common initial/default positions for offensive and defensive players
		_initialOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.18f, 0.18f));
		// The offense has two passers, three front hitters and a setter; OffenseLeftFrontHitter
		// starts at x -0.05, the only coordinate below zero among these starting values.
		_initialOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.71f, 0.1f));
		_initialOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (-0.05f, 0.6f));
		_initialOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.49f, 0.66f));
		_initialOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.93f, 0.6f));
		_initialOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.61f, 0.88f));

		// Starting spots for the three front and three back defensive roles; the three front roles
		// are also the keys later used in _defensiveBlockersStatus.
		_initialDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.1f, 0.88f));
		_initialDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.5f, 0.9f));
		_initialDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.88f, 0.88f));
		_initialDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.2f, 0.58f));
		_initialDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.52f, 0.1f));
		_initialDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.81f, 0.58f));

		// Each case sets the descriptive fields first and then adds six offensive and six
		// defensive end positions. The cases share no code, so a change meant for a group of
		// scenarios has to be repeated in every case of that group.
		switch (scenarioCode) 
		{
		// Scenarios 001 through 005b form the first group: all use a LeftFront hitter and the
		// setting codes 15, 14 and 13, and they differ in hit type, cover type, block flag and
		// some end positions.
		case ScenarioCode.Scenario001:
			// A new array is built per instance, so two ScenarioData objects never share one list;
			// the codes 15, 14 and 13 are repeated verbatim in every case of this group.
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			// Follows the scenario enum name with its prefix removed, keeping the leading zeros.
			_scenarioTextureCode = "001";

			// LeftFront makes the blocker switch mark the middle and right front defenders as
			// blockers and leave DefenseLeftFront false.
			_hitterCode = HitterCode.LeftFront;
		
			// Scenario001 is an Attack to the Line with the block closed; 002a keeps Attack but
			// uses Cross Court, and 002b goes back to Line with the block open.
			_hitType = HitType.Attack;
			_coverType = "Line";
			// Stored as data only; nothing in the constructor reads it, and the blocker status
			// below comes from the hitter alone.
			_wasBlockClosed = true;

			// Offensive end positions in this group repeat from case to case with small shifts,
			// such as middle hitter y values of 0.71, 0.72 or 0.70; the left front hitter stays at
			// (0.056, 0.94) in every case.
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.40f, 0.71f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.65f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.65f, 0.80f));

			// Defensive end positions carry most of each scenario's differences; here the middle
			// and right front defenders end at x 0.90 and 0.98, and both are blockers for a
			// LeftFront hitter.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.34f, 0.89f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.90f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.98f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.11f, 0.56f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.16f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.88f, 0.54f));

			break;

		// Same hitter and hit type as Scenario001, with Cross Court cover; its right back defender
		// ends at (0.91, 0.47) instead of (0.88, 0.54).
		case ScenarioCode.Scenario002a:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "002a";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.Attack;
			_coverType = "Cross Court";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.40f, 0.72f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.53f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			// Defense here differs from Scenario001 mostly on the right: the middle and right
			// front defenders end at x 0.72 and 0.80 instead of 0.90 and 0.98.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.32f, 0.90f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.72f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.80f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.12f, 0.57f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.17f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.91f, 0.47f));

			break;

		// Only the cover and block flag separate this case's descriptive fields from 002a: Line
		// cover with _wasBlockClosed false.
		case ScenarioCode.Scenario002b:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "002b";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.Attack;
			_coverType = "Line";
			// False here is an explicitly open block, unlike the implicit false in scenarios 10b
			// onward, which never assign this field.
			_wasBlockClosed = false;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.40f, 0.70f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.52f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.34f, 0.90f));
			// The front defenders end at x 0.775 and 0.935 here, between the values used in 001
			// and 002a.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.775f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.935f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.12f, 0.57f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.15f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.92f, 0.74f));

			break;

		// First OneHandedTip scenario; 003a, 003b and 004a use this hit type with Line, Cross
		// Court and open-block Line respectively.
		case ScenarioCode.Scenario003a:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "003a";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.OneHandedTip;
			_coverType = "Line";
			_wasBlockClosed = true;

			// OffensePasser1 has x 0.14 here, the only case of the first group where it is not
			// 0.13.
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.14f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.41f, 0.70f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.53f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.34f, 0.90f));
			// Same front defender x values as Scenario001 (0.90 and 0.98); the back-row defenders
			// differ.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.90f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.98f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.12f, 0.62f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.13f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.84f, 0.72f));

			break;

		// Cross Court counterpart of 003a, with the same hit type and a closed block.
		case ScenarioCode.Scenario003b:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "003b";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.OneHandedTip;
			_coverType = "Cross Court";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.41f, 0.70f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.52f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.35f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.80f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.88f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.10f, 0.52f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.15f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.91f, 0.53f));

			break;

		// Open block with OneHandedTip; the offensive end positions here match 004b, 005a and 005b
		// exactly, so only the defensive positions and the flags set these four cases apart.
		case ScenarioCode.Scenario004a:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "004a";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.OneHandedTip;
			_coverType = "Line";
			_wasBlockClosed = false;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.41f, 0.71f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.52f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.39f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.82f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.98f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.11f, 0.51f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.89f, 0.66f));

			break;

		// RollShot cases in this group are 004b (Line, closed), 005a (Cross Court, closed) and
		// 005b (Line, open).
		case ScenarioCode.Scenario004b:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "004b";

			_hitterCode = HitterCode.LeftFront;
		
			// RollShot is the third hit type used in this group, after Attack and OneHandedTip.
			_hitType = HitType.RollShot;
			_coverType = "Line";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.41f, 0.71f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.52f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.35f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.90f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.98f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.11f, 0.50f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.15f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.88f, 0.50f));

			break;

		// RollShot with Cross Court cover and a closed block; its front defender x values of 0.80
		// and 0.88 are the same as in 003b.
		case ScenarioCode.Scenario005a:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "005a";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.RollShot;
			_coverType = "Cross Court";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.41f, 0.71f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.52f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.34f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.80f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.88f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.10f, 0.47f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.16f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.89f, 0.50f));

			break;

		// Last case of the first group: RollShot, Line, open block; its left back defender ends at
		// y 0.39, the lowest in the group.
		case ScenarioCode.Scenario005b:
			_applicableSettingCodes = new string[] {"15", "14", "13"};
			_scenarioTextureCode = "005b";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.RollShot;
			_coverType = "Line";
			_wasBlockClosed = false;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.50f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.40f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.056f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.41f, 0.71f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.52f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.66f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.36f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.82f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.98f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.13f, 0.39f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.16f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.91f, 0.48f));

			break;

		// Scenarios 006a through 10a form the second group: a RightFront hitter, setting codes 94
		// and 95, and one offensive layout except the setter, whose y is 0.81 through 008b and
		// 0.84 from 009a on.
		case ScenarioCode.Scenario006a:
			// Two setting codes instead of three; each case of this group repeats the same pair.
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "006a";

			// RightFront reverses the blocker pattern: the left and middle front defenders block
			// and DefenseRightFront does not, matching their end x values of 0.05 and 0.21 here
			// against 0.63 for the right front.
			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.Attack;
			_coverType = "Line";
			// This group mixes open and closed blocks: 006a, 006b and 007a are open, and 007b
			// through 10a are closed.
			_wasBlockClosed = false;

			// The right front hitter ends at (0.945, 0.94) in every case of this group.
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.05f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.21f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.63f, 0.84f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.13f, 0.39f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.15f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.91f, 0.48f));

			break;

		// Same hitter and Line cover as 006a but with RollShot; the defensive left back moves from
		// y 0.39 to 0.50.
		case ScenarioCode.Scenario006b:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "006b";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.RollShot;
			_coverType = "Line";
			_wasBlockClosed = false;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.81f));

			// The left front defender has x 0.02 here and in 007a through 008b.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.02f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.18f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.63f, 0.81f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.13f, 0.50f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.15f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.87f, 0.50f));

			break;

		// OneHandedTip to the Line with the block open; 007b repeats the hit type and cover with
		// the block closed.
		case ScenarioCode.Scenario007a:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "007a";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.OneHandedTip;
			_coverType = "Line";
			_wasBlockClosed = false;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.02f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.18f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.58f, 0.81f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.13f, 0.56f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.15f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.86f, 0.51f));

			break;

		// Closed-block version of 007a: hit type and cover stay the same, and the middle front
		// defender moves from x 0.18 to 0.10.
		case ScenarioCode.Scenario007b:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "007b";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.OneHandedTip;
			_coverType = "Line";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.02f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.10f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.50f, 0.82f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.64f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.14f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.82f, 0.50f));

			break;

		// Attack to the Line with a closed block; the right front defender ends at (0.68, 0.93),
		// the largest x and y any right front defender reaches in this group.
		case ScenarioCode.Scenario008a:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "008a";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.Attack;
			_coverType = "Line";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.02f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.10f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.68f, 0.93f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.49f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.14f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.89f, 0.50f));

			break;

		// RollShot to the Line with a closed block; the defense matches 008a except for the right
		// front and right back positions.
		case ScenarioCode.Scenario008b:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "008b";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.RollShot;
			_coverType = "Line";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.81f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.02f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.10f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.63f, 0.84f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.49f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.14f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.88f, 0.56f));

			break;

		// Cross Court cover begins in this group here; 009a, 009b and 10a all use it with a closed
		// block, with RollShot, Attack and OneHandedTip respectively.
		case ScenarioCode.Scenario009a:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "009a";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.RollShot;
			_coverType = "Cross Court";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			// The setter's y is 0.84 from this case through 10a; the rest of the offensive layout
			// is unchanged from 006a.
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.84f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.12f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.20f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.63f, 0.84f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.49f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.14f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.84f, 0.47f));

			break;

		// Attack with Cross Court cover; the middle back defender ends at y 0.11 instead of the
		// 0.14 used in 008a through 009a.
		case ScenarioCode.Scenario009b:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "009b";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.Attack;
			_coverType = "Cross Court";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.84f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.14f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.22f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.55f, 0.84f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.42f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.90f, 0.48f));

			break;

		// Last case that sets cover type and block flag; Scenario10a belongs to the RightFront
		// group, while 10b, next, belongs to the MiddleFront group.
		case ScenarioCode.Scenario10a:
			_applicableSettingCodes = new string[] {"94", "95"};
			_scenarioTextureCode = "10a";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.OneHandedTip;
			_coverType = "Cross Court";
			_wasBlockClosed = true;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.61f, 0.35f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.89f, 0.51f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.44f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.69f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.945f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.84f));

			// The left and middle front defenders match 009a at x 0.12 and 0.20.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.12f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.20f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.61f, 0.82f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.64f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.88f, 0.58f));

			break;

		// Scenarios 10b, 11a and 11b form the MiddleFront group with setting codes 51 through 55;
		// from here on no case assigns _coverType or _wasBlockClosed, so they read null and false
		// unless a caller sets them.
		case ScenarioCode.Scenario10b:
			_applicableSettingCodes = new string[] {"51", "52", "53", "54", "55"};
			_scenarioTextureCode = "10b";

			// MiddleFront makes the blocker switch mark only DefenseMiddleFront as a blocker; both
			// outside front defenders stay false.
			_hitterCode = HitterCode.MiddleFront;
		
			_hitType = HitType.OneHandedTip;

			// The offense in this group puts the middle hitter at (0.50, 0.94); OffensePasser2 has
			// x 0.70 in 10b and 0.67 in 11a and 11b.
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.32f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.70f, 0.38f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.26f, 0.77f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.50f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.74f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.70f, 0.84f));

			// The front defenders end at x 0.18, 0.50 and 0.80 in both 10b and 11a; 11b pulls the
			// outside two in to 0.22 and 0.77.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.18f, 0.83f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.50f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.80f, 0.83f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.19f, 0.49f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.80f, 0.49f));

			break;

		// Attack in the MiddleFront group; the blocker status is the same as for 10b because it
		// depends only on the hitter.
		case ScenarioCode.Scenario11a:
			_applicableSettingCodes = new string[] {"51", "52", "53", "54", "55"};
			_scenarioTextureCode = "11a";

			_hitterCode = HitterCode.MiddleFront;
		
			_hitType = HitType.Attack;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.32f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.67f, 0.38f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.26f, 0.77f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.50f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.74f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.70f, 0.84f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.18f, 0.83f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.50f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.80f, 0.83f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.10f, 0.48f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.90f, 0.48f));

			break;

		// RollShot version of the MiddleFront group; the offense matches 11a exactly.
		case ScenarioCode.Scenario11b:
			_applicableSettingCodes = new string[] {"51", "52", "53", "54", "55"};
			_scenarioTextureCode = "11b";

			_hitterCode = HitterCode.MiddleFront;
		
			_hitType = HitType.RollShot;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.32f, 0.41f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.67f, 0.38f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.26f, 0.77f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.50f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.74f, 0.64f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.70f, 0.84f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.22f, 0.83f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.50f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.77f, 0.83f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.14f, 0.47f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.84f, 0.48f));

			break;
		
		// Scenarios 15a through 17b use a LeftFront hitter again but with setting codes 31 through
		// 35 and a different offensive end layout, which all six cases share unchanged.
		case ScenarioCode.Scenario15a:
			_applicableSettingCodes = new string[] {"31", "32", "33", "34", "35"};
			_scenarioTextureCode = "15a";

			// The blocker status follows the same LeftFront pattern as Scenario001, since it does
			// not depend on the setting codes.
			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.Attack;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.32f, 0.65f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.278f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.47f, 0.84f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.63f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.94f));

			// The middle and right front defenders end 0.08 apart in x, at 0.682 and 0.762, in
			// 15a, 15b and 16a.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.28f, 0.85f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.682f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.762f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.12f, 0.49f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.91f, 0.47f));

			break;

		// RollShot with the same offense as 15a; the left back and right back defenders end lower,
		// at y 0.44 and 0.43.
		case ScenarioCode.Scenario15b:
			_applicableSettingCodes = new string[] {"31", "32", "33", "34", "35"};
			_scenarioTextureCode = "15b";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.RollShot;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.32f, 0.65f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.278f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.47f, 0.84f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.63f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.94f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.28f, 0.87f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.682f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.762f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.10f, 0.44f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.92f, 0.43f));

			break;

		case ScenarioCode.Scenario16a:
			_applicableSettingCodes = new string[] {"31", "32", "33", "34", "35"};
			_scenarioTextureCode = "16a";

			_hitterCode = HitterCode.LeftFront;
		
			// 16a and 16b both use OneHandedTip; in the defense only the middle front, right front
			// and right back positions differ between them.
			_hitType = HitType.OneHandedTip;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.32f, 0.65f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.278f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.47f, 0.84f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.63f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.94f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.39f, 0.79f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.682f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.762f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.17f, 0.44f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.91f, 0.63f));

			break;

		case ScenarioCode.Scenario16b:
			_applicableSettingCodes = new string[] {"31", "32", "33", "34", "35"};
			_scenarioTextureCode = "16b";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.OneHandedTip;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.32f, 0.65f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.278f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.47f, 0.84f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.63f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.94f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.39f, 0.79f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.642f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.80f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.17f, 0.44f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.83f, 0.69f));

			break;

		// Attack again with the shared offense; the middle and right front defenders end at x 0.62
		// and 0.78.
		case ScenarioCode.Scenario17a:
			_applicableSettingCodes = new string[] {"31", "32", "33", "34", "35"};
			_scenarioTextureCode = "17a";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.Attack;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.32f, 0.65f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.278f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.47f, 0.84f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.63f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.94f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.39f, 0.79f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.62f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.78f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.22f, 0.48f));
			// The middle back defender ends at x 0.68 here, the only case from 15a to 17b where it
			// leaves x 0.50.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.68f, 0.14f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.92f, 0.53f));

			break;

		// RollShot; its front defender x values of 0.642 and 0.80 equal those of 16b.
		case ScenarioCode.Scenario17b:
			_applicableSettingCodes = new string[] {"31", "32", "33", "34", "35"};
			_scenarioTextureCode = "17b";

			_hitterCode = HitterCode.LeftFront;
		
			_hitType = HitType.RollShot;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.13f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.32f, 0.65f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.278f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.47f, 0.84f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.62f, 0.63f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.62f, 0.94f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.39f, 0.79f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.642f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.80f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.44f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.92f, 0.53f));

			break;

		// Scenarios 21a through 23b end the table: a RightFront hitter, setting codes 61, 64 and
		// 65, and one offensive end layout shared by all six cases.
		case ScenarioCode.Scenario21a:
			_applicableSettingCodes = new string[] {"61", "64", "65"};
			_scenarioTextureCode = "21a";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.Attack;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.59f, 0.66f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.93f, 0.87f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.37f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.84f, 0.68f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.612f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.50f, 0.90f));

			// With a RightFront hitter the left and middle front defenders block; here they end at
			// x 0.28 and 0.36, a gap of 0.08 that 21b and 22a keep at 0.348 and 0.428, and that
			// 22b through 23b widen to 0.16 at 0.308 and 0.468.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.28f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.36f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.61f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.09f, 0.44f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.92f, 0.53f));

			break;

		// OneHandedTip; the left and middle front defenders move to x 0.348 and 0.428, which 22a
		// reuses.
		case ScenarioCode.Scenario21b:
			_applicableSettingCodes = new string[] {"61", "64", "65"};
			_scenarioTextureCode = "21b";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.OneHandedTip;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.59f, 0.66f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.93f, 0.87f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.37f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.84f, 0.68f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.612f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.50f, 0.90f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.348f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.428f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.61f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.17f, 0.63f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.81f, 0.56f));

			break;

		case ScenarioCode.Scenario22a:
			_applicableSettingCodes = new string[] {"61", "64", "65"};
			_scenarioTextureCode = "22a";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.RollShot;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.59f, 0.66f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.93f, 0.87f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.37f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.84f, 0.68f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.612f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.50f, 0.90f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.348f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.428f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.67f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.16f, 0.51f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.82f, 0.49f));

			break;

		// Second RollShot case of the group; front defender x values of 0.308 and 0.468 are kept
		// by 23a and 23b.
		case ScenarioCode.Scenario22b:
			_applicableSettingCodes = new string[] {"61", "64", "65"};
			_scenarioTextureCode = "22b";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.RollShot;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.59f, 0.66f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.93f, 0.87f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.37f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.84f, 0.68f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.612f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.50f, 0.90f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.308f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.468f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.67f, 0.86f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.10f, 0.44f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.86f, 0.49f));

			break;

		case ScenarioCode.Scenario23a:
			_applicableSettingCodes = new string[] {"61", "64", "65"};
			_scenarioTextureCode = "23a";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.Attack;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.59f, 0.66f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.93f, 0.87f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.37f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.84f, 0.68f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.612f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.50f, 0.90f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.308f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.468f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.63f, 0.87f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.08f, 0.53f));
			// The middle back defender ends at x 0.61 in 23a, the only case of this group away
			// from x 0.50.
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.61f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.83f, 0.56f));

			break;

		// Last listed scenario: OneHandedTip with the right front defender at (0.72, 0.82) and the
		// left back at y 0.64.
		case ScenarioCode.Scenario23b:
			_applicableSettingCodes = new string[] {"61", "64", "65"};
			_scenarioTextureCode = "23b";

			_hitterCode = HitterCode.RightFront;
		
			_hitType = HitType.OneHandedTip;

			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser1, new Vector2 (0.59f, 0.66f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffensePasser2, new Vector2 (0.93f, 0.87f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseLeftFrontHitter, new Vector2 (0.37f, 0.81f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseMiddleFrontHitter, new Vector2 (0.84f, 0.68f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseRightFrontHitter, new Vector2 (0.612f, 0.94f));
			_finalOffensivePlayerPositions.Add (PlayerRole.OffenseSetter, new Vector2 (0.50f, 0.90f));

			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftFront, new Vector2 (0.308f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleFront, new Vector2 (0.468f, 0.92f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightFront, new Vector2 (0.72f, 0.82f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseLeftBack, new Vector2 (0.10f, 0.64f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseMiddleBack, new Vector2 (0.50f, 0.11f));
			_finalDefensivePlayerPositions.Add (PlayerRole.DefenseRightBack, new Vector2 (0.88f, 0.50f));

			break;

		// Any other scenario code lands here and only _hitterCode is set. The end-position
		// dictionaries stay empty, _applicableSettingCodes, _scenarioTextureCode and _coverType
		// stay null, _hitType keeps its zero value, and the blocker switch still runs with
		// LeftFront.
		default:
			_hitterCode = HitterCode.LeftFront;
			break;
		}

		// Runs after the scenario switch because it reads the hitter chosen there; each branch
		// adds exactly the three front defensive roles, so DefensiveBlockersStatus always has
		// three entries. Example: Scenario006a sets RightFront, which gives LeftFront true,
		// MiddleFront true and RightFront false.
		switch (_hitterCode) 
		{
		// Opposite a LeftFront hitter, the middle and right front defenders block;
		// DefenseLeftFront stays false.
		case HitterCode.LeftFront:
			_defensiveBlockersStatus.Add (PlayerRole.DefenseLeftFront, false);
			_defensiveBlockersStatus.Add (PlayerRole.DefenseMiddleFront, true);
			_defensiveBlockersStatus.Add (PlayerRole.DefenseRightFront, true);
			break;

		// Only DefenseMiddleFront blocks; Scenario10b, 11a and 11b reach this branch.
		case HitterCode.MiddleFront:
			_defensiveBlockersStatus.Add (PlayerRole.DefenseLeftFront, false);
			_defensiveBlockersStatus.Add (PlayerRole.DefenseMiddleFront, true);
			_defensiveBlockersStatus.Add (PlayerRole.DefenseRightFront, false);
			break;

		// The reverse of the LeftFront branch: left and middle front defenders block, and
		// DefenseRightFront does not.
		case HitterCode.RightFront:
			_defensiveBlockersStatus.Add (PlayerRole.DefenseLeftFront, true);
			_defensiveBlockersStatus.Add (PlayerRole.DefenseMiddleFront, true);
			_defensiveBlockersStatus.Add (PlayerRole.DefenseRightFront, false);
			break;
		}


	}

	/// <summary>
	/// There is no setter, so the code always matches the data the constructor loaded.
	/// </summary>
	public ScenarioCode Code 
	{
		get { return _scenarioCode; }
	}

	/// <summary>
	/// Plain storage; the constructor never sets it, so it returns (0,0) until assigned.
	/// </summary>
	public Vector2 BallTargetPosition 
	{
		get { return _ballTargetPosition; }
		set { _ballTargetPosition = value; }
	}

	/// <summary>
	/// Plain storage, 0 until assigned; nothing in this class checks it against the passer roles.
	/// </summary>
	public int OffensivePasserId 
	{
		get { return _offensivePasserId; }
		set { _offensivePasserId = value; }
	}

	/// <summary>
	/// Not checked against ApplicableSettingCodes; any string, including null, is accepted.
	/// </summary>
	public string SettingCode 
	{
		get { return _settingCode; }
		set { _settingCode = value; }
	}

	/// <summary>
	/// Read-only because _defensiveBlockersStatus was derived from this value once, and a setter
	/// could not update it again.
	/// </summary>
	public HitterCode HitterCode 
	{
		get { return _hitterCode; }
	}

	/// <summary>
	/// Settable, unlike HitterCode; a new value does not touch the positions or the blocker status,
	/// which stay as the constructor built them for the original hit type.
	/// </summary>
	public HitType HitType 
	{
		get { return _hitType; }
		set { _hitType = value; }
	}

	/// <summary>
	/// Returns the internal dictionary itself, not a copy, so a caller's changes are seen by every
	/// other holder of this ScenarioData.
	/// </summary>
	public Dictionary<PlayerRole, Vector2> InitialOffensivePlayerPositions 
	{
		get 
		{
			return _initialOffensivePlayerPositions;
		}
	}

	/// <summary>
	/// Also returns the internal instance, so entries a caller adds or overwrites persist in this
	/// object.
	/// </summary>
	public Dictionary<PlayerRole, Vector2> InitialDefensivePlayerPositions 
	{
		get 
		{
			return _initialDefensivePlayerPositions;
		}
	}

	/// <summary>
	/// Empty for a scenario code that reached the default branch; the indexer then throws
	/// KeyNotFoundException for any role, while TryGetValue returns false.
	/// </summary>
	public Dictionary<PlayerRole, Vector2> FinalOffensivePlayerPositions 
	{
		get { return _finalOffensivePlayerPositions; }
	}

	/// <summary>
	/// Same reference semantics as the offensive getter, and equally empty after the default
	/// branch.
	/// </summary>
	public Dictionary<PlayerRole, Vector2> FinalDefensivePlayerPositions 
	{
		get { return _finalDefensivePlayerPositions; }
	}

	/// <summary>
	/// The keys are only the three front defensive roles, so looking up a back-row role with the
	/// indexer throws.
	/// </summary>
	public Dictionary<PlayerRole, bool> DefensiveBlockersStatus 
	{
		get { return _defensiveBlockersStatus; }
	}

	/// <summary>
	/// Null for a scenario code that reached the default branch.
	/// </summary>
	public string ScenarioTextureCode 
	{
		get { return _scenarioTextureCode; }
	}

	/// <summary>
	/// Returns the array instance held here, so writing into its elements changes it for this
	/// scenario object; null after the default branch.
	/// </summary>
	public string[] ApplicableSettingCodes 
	{
		get { return _applicableSettingCodes; }
	}

	/// <summary>
	/// Null for scenarios 10b onward unless assigned here, since their cases never set it.
	/// </summary>
	public string CoverType 
	{
		get { return _coverType; }
		set { _coverType = value; }
	}

	/// <summary>
	/// Reads false for scenarios 10b onward unless assigned, and that cannot be told apart from an
	/// explicitly open block.
	/// </summary>
	public bool WasBlockClosed 
	{
		get { return _wasBlockClosed; }
		set { _wasBlockClosed = value; }
	}
}
