/*
 * Gathers the game's shared tuning values in one class with no behaviour: freeze durations per
 * difficulty, ball offsets from a player for each kind of touch, net and jump heights, locomotion
 * distances and speed stages, a feet-to-meter factor, the ball radius, a slow-motion scale and a
 * few link strings. Every member is static, so readers use BelvaZoCommon.Name directly and all of
 * them see the same values.
 */
using UnityEngine;

public class BelvaZoCommon
{
	/// <summary>
	/// The freeze duration shrinks as difficulty rises: 5.0 for easy, 3.0 for medium and 1.5 for
	/// hard.
	/// </summary>
	public const float kFreezeDurationForEasy = 5.0f;
	public const float kFreezeDurationForMedium = 3.0f;
	public const float kFreezeDurationForHard = 1.5f;

	/// <summary>
	/// These offsets are static but neither readonly nor const, so an assignment anywhere changes
	/// them for every later reader. Each men and women pair holds equal values, yet they are
	/// separate fields and must be edited separately.
	/// </summary>
	public static Vector3 kPassBallPositionOffsetForMen = new Vector3(0.0f, 1.10f, 0.55f);
	public static Vector3 kPassBallPositionOffsetForWomen = new Vector3(0.0f, 1.10f, 0.55f);
	public static Vector3 kSetBallPositionOffsetForMen = new Vector3(-0.4f, 2.0f, 0.0f);
	public static Vector3 kSetBallPositionOffsetForWomen = new Vector3(-0.4f, 2.0f, 0.0f);
	public static Vector3 kBackSetBallPositionOffsetForMen = new Vector3(-0.2f, 2.2f, 0.0f);
	public static Vector3 kBackSetBallPositionOffsetForWomen = new Vector3(-0.2f, 2.2f, 0.0f);
	public static Vector3 kJumpSetBallPositionOffsetForMen = new Vector3(-0.3f, 2.05f, 0.0f);
	public static Vector3 kJumpSetBallPositionOffsetForWomen = new Vector3(-0.3f, 2.05f, 0.0f);
	public static Vector3 kHitBallPositionOffsetForMen = new Vector3(0.23f, 2.15f, 0.40f);
	public static Vector3 kHitBallPositionOffsetForWomen = new Vector3(0.23f, 2.15f, 0.40f);
	public static Vector3 kOneHandedTipHitBallPositionOffsetForMen = new Vector3(0.47f, 2.14f, 0.32f);
	public static Vector3 kOneHandedTipHitBallPositionOffsetForWomen = new Vector3(0.47f, 2.14f, 0.32f);
	public static Vector3 kTwoHandedTipHitBallPositionOffsetForMen = new Vector3(0.0f, 2.2f, 0.31f);
	public static Vector3 kTwoHandedTipHitBallPositionOffsetForWomen = new Vector3(0.0f, 2.2f, 0.31f);
	public static Vector3 kRollHitBallPositionOffsetForMen = new Vector3(0.27f, 1.97f, 0.27f);
	public static Vector3 kRollHitBallPositionOffsetForWomen = new Vector3(0.27f, 1.97f, 0.27f);
	public static Vector3 kIdealReceivingPointOffsetFromPlayerPosition = new Vector3(0.1f, 0.95f, 0.6f);

	public const float kSimulationTimeMusicVolumeFactor = 0.5f;
	public const float kDefensivePassDuration = 0.2f;
	public const float kReadyToDefensivePassDuration = 0.4f;
	public const float kIKDefensivePassDuration = 0.2f;
	/// <summary>
	/// 2.43 and 2.24 match the standard men's and women's volleyball net heights in meters.
	/// </summary>
	public const float kNetHeightForMen = 2.43f;
	public const float kNetHeightForWomen = 2.24f;
	/// <summary>
	/// Values named InFeet need multiplying by kFeetToMeter before being mixed with meter values;
	/// for example, 1.0 ft gives 0.3048 m.
	/// </summary>
	public const float kJumpSetStartPointMaximumHeightFromNetInFeet = 1.0f;
	/// <summary>
	/// Block jump height ranges are 0.4 to 0.7 for men and 0.0 to 0.4 for women, so a women's block
	/// can have no jump at all.
	/// </summary>
	public const float kMinimumBlockJumpHeightForMen = 0.4f;
	public const float kMaximumBlockJumpHeightForMen = 0.7f;
	public const float kMinimumBlockJumpHeightForWomen = 0.0f;
	public const float kMaximumBlockJumpHeightForWomen = 0.4f;
	public const float kPassTrajectoryHeightInFeet = 1.0f;
	/// <summary>
	/// The allowed hit point ceilings sit 0.92 above the men's net (3.35 − 2.43) and 0.76 above the
	/// women's net (3.0 − 2.24).
	/// </summary>
	public const float kMaximumAllowedHitPointHeightForMen = 3.35f;
	public const float kMaximumAllowedHitPointHeightForWomen = 3.0f;
	public const float kDefensivePassTrajectoryHeight = 1f;
	public const float kDefensivePassTrajectoryDistance = 1.5f;
	public const float kHitLocomotionForwardDistance = 2.5f;
	public const float kOneHandedTipHitLocomotionForwardDistance = 2.5f;
	public const float kTwoHandedTipHitLocomotionForwardDistance = 2.5f;
	public const float kRollHitLocomotionForwardDistance = 2.5f;
	public const float kBlockLocomotionSideDistance = 1.8f;
	/// <summary>
	/// The OnHit distances are 0.05 shorter than the matching locomotion distances above (2.45
	/// against 2.5).
	/// </summary>
	public const float kHitLocomotionForwardDistanceOnHit = 2.45f;
	public const float kOneHandedTipHitLocomotionForwardDistanceOnHit = 2.45f;
	public const float kTwoHandedTipHitLocomotionForwardDistanceOnHit = 2.45f;
	public const float kRollHitLocomotionForwardDistanceOnHit = 2.45f;
	/// <summary>
	/// The three speed stages rise from 2.0 to 4.0. Only the first two carry a maximum distance
	/// (2.0 and 4.0), so the third has no upper bound here.
	/// </summary>
	public const float kLocomotionSpeedStage1 = 2.0f;
	public const float kMaxDistanceForLocomotionSpeedStage1 = 2.0f;
	public const float kLocomotionSpeedStage2 = 3.0f;
	public const float kMaxDistanceForLocomotionSpeedStage2 = 4.0f;
	public const float kLocomotionSpeedStage3 = 4.0f;
	public const float kFeetToMeter = 0.3048f;
	public const float kBallRadius = 0.1f;
	public const float kSlowMotionTimeScale = 0.25f;
	public const string FeedBackUrl = @"http://www.sportsim.example/feedback.html";
	public const string SkillsUrl = @"http://www.teamusa.org/~/media/usa_volleyball/documents/resources/themostimportantskillinvolleyball6108.pdf";
	public const string TrainingUrl = @"http://www.teamusa.org/USA-Volleyball/Features/2009/December/18/No-More-Drills-Feedback-or-Technical-Training.aspx";
	public const string GreatDefenderUrl = @"http://www.teamusa.org/USA-Volleyball/Education/Coaching-Education-Programs/Resources/CAP-II-Articles/Great-Defender";
}
