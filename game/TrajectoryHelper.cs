/*
 * Computes ball flight paths for a court split by a net and samples points along them.
 * GetBallTrajectoryData chains the pass, set, hit, ideal-receive and bounce segments. Each is
 * built by GetTrajectoryData as a launch angle, speed and flight time under a gravity of 10,
 * except attack segments, which are straight lines at a fixed speed. GetPointOnTrajectoryAtTime
 * turns that data back into positions, while the net-clearance and landing queries dispatch on hit
 * type and use CourtHelper's left direction and ground height. The instance registers itself in
 * Awake as the one GetSharedTrajectoryHelper returns.
 */
using UnityEngine;

public class TrajectoryHelper : MonoBehaviour{
	/// <summary>
	/// Holds the last instance to run Awake; it stays null until one has.
	/// </summary>
	private static TrajectoryHelper _sharedInstance;
	
	private const float kGravity = 10.0f;
	
	public Transform StartPos;
	public Transform RecvPos;
	public Transform LandPos;

	private void Awake(){
		_sharedInstance = this;
	}
	
	private void Start (){
	}
	
	private void Update (){
	}
	
	public static TrajectoryHelper GetSharedTrajectoryHelper(){
		return _sharedInstance;
	}
	
	/// <summary>
	/// Pass and set follow one another into the hit. The ideal-receive segment leaves the same hit
	/// start as the hit segment but heads for the ideal receiving spot, and the bounce starts at
	/// the hit end.
	/// </summary>
	public BallTrajectoryData GetBallTrajectoryData(BallPositionData ballPositionData, HitType hitType){
		Vector3 startPosition = Vector3.zero;
		Vector3 endPosition = Vector3.zero;
		float trajectoryHeight = 0.0f;
		
		BallTrajectoryData ballTrajectoryData = new BallTrajectoryData();
			
		startPosition = ballPositionData.PassStartPosition;
		endPosition = ballPositionData.SetStartPosition;
		trajectoryHeight = ballPositionData.PassHeight;
		ballTrajectoryData.PassTrajectoryData = GetTrajectoryData(startPosition, endPosition, trajectoryHeight);
			
		startPosition = ballPositionData.SetStartPosition;
		endPosition = ballPositionData.HitStartPosition;
		trajectoryHeight = ballPositionData.SetHeight;
		ballTrajectoryData.SetTrajectoryData = GetTrajectoryData(startPosition, endPosition, trajectoryHeight);
			
		startPosition = ballPositionData.HitStartPosition;
		endPosition = ballPositionData.HitEndPosition;
		trajectoryHeight = ballPositionData.HitHeight;
		
		if(hitType == HitType.Attack){
			// Attacks fly straight at 15 units per second, so flight time is distance over speed:
			// a 9 unit hit takes 0.6 s.
			float initialVelocity = 15.0f;
			float distance = (endPosition - startPosition).magnitude;
			float time = distance / initialVelocity;
			ballTrajectoryData.HitTrajectoryData = new TrajectoryData();
			ballTrajectoryData.HitTrajectoryData.StartPosition = startPosition;
			ballTrajectoryData.HitTrajectoryData.EndPosition = endPosition;
			ballTrajectoryData.HitTrajectoryData.InitialVelocity = initialVelocity;
			ballTrajectoryData.HitTrajectoryData.TrajectoryAngle = 0.0f;
			ballTrajectoryData.HitTrajectoryData.FlightTime = time;
			ballTrajectoryData.HitTrajectoryData.IsParabolic = false;
		}
		else{
			ballTrajectoryData.HitTrajectoryData = GetTrajectoryData(startPosition, endPosition, trajectoryHeight);
		}
		
		startPosition = ballPositionData.HitStartPosition;
		endPosition = ballPositionData.IdealReceivingPosition;
		trajectoryHeight = ballPositionData.HitHeight;
		
		if(hitType == HitType.Attack){
			float initialVelocity = 15.0f;
			float distance = (endPosition - startPosition).magnitude;
			float time = distance / initialVelocity;
			ballTrajectoryData.IdealReceiveTrajectoryData = new TrajectoryData();
			ballTrajectoryData.IdealReceiveTrajectoryData.StartPosition = startPosition;
			ballTrajectoryData.IdealReceiveTrajectoryData.EndPosition = endPosition;
			ballTrajectoryData.IdealReceiveTrajectoryData.InitialVelocity = initialVelocity;
			ballTrajectoryData.IdealReceiveTrajectoryData.TrajectoryAngle = 0.0f;
			ballTrajectoryData.IdealReceiveTrajectoryData.FlightTime = time;
			ballTrajectoryData.IdealReceiveTrajectoryData.IsParabolic = false;
		}
		else{
			ballTrajectoryData.IdealReceiveTrajectoryData = GetTrajectoryData(startPosition, endPosition, trajectoryHeight);
		}
			
		startPosition = ballPositionData.HitEndPosition;
		endPosition = ballPositionData.BounceEndPosition;
		trajectoryHeight = ballPositionData.BounceHeight;
		ballTrajectoryData.BounceTrajectoryData = GetTrajectoryData(startPosition, endPosition, trajectoryHeight);
			
		return ballTrajectoryData;
	}
	
	/// <summary>
	/// Gives the angle, speed and flight time of an arc whose peak is yMax above the lower
	/// endpoint, the point GetPointOnTrajectoryAtTime launches from. That peak sits
	/// trajectoryHeight above the higher endpoint.
	/// </summary>
	public TrajectoryData GetTrajectoryData(Vector3 startPosition, Vector3 endPosition, float trajectoryHeight){
		Vector3 diff = endPosition - startPosition;
		float heightDifference = Mathf.Abs(diff.y);
		diff.y = 0.0f;
		float z = diff.magnitude;
		float yMax = heightDifference + trajectoryHeight;
		
		float newGravity = 0.0f;
		
		// With zero height, newGravity stays 0 and the angle is atan(2·yMax/z), from the height
		// difference alone.
		if(!Mathf.Approximately(trajectoryHeight, 0.0f)){
			// The three lines reduce to newGravity = -z/(√(yMax/h) - 1). For a positive height and
			// a non-zero height difference this is negative, so the branch below replaces it with
			// z/(1 + √(yMax/h)).
			float sinTrajectoryAngleSquare = (-1.0f + Mathf.Sqrt(yMax / trajectoryHeight)) / (-0.5f * z / trajectoryHeight);
			
			float x2 = -0.25f * sinTrajectoryAngleSquare * sinTrajectoryAngleSquare / trajectoryHeight;
			
			newGravity = -0.5f * sinTrajectoryAngleSquare / x2;
			
			if(Mathf.Sign(newGravity) < 0){
				sinTrajectoryAngleSquare = (-1.0f - Mathf.Sqrt(yMax / trajectoryHeight)) / (-0.5f * z / trajectoryHeight);
			
				x2 = -0.25f * sinTrajectoryAngleSquare * sinTrajectoryAngleSquare / trajectoryHeight;
			
				newGravity = -0.5f * sinTrajectoryAngleSquare / x2;
			}
		}
		
		// Example: height 1, height difference 3 and horizontal distance 6 give yMax 4, newGravity
		// 2 and a tangent of 8/4 = 2.
		float trajectoryAngle = Mathf.Atan(2.0f * yMax / (z - newGravity));
		
		float sinTrajectoryAngle = Mathf.Sin(trajectoryAngle);
		
		float cosTrajectoryAngle = Mathf.Cos(trajectoryAngle);
		
		// This speed's vertical part reaches yMax under kGravity; the example gives √80 / (2/√5) =
		// 10.
		float initialVelocity = Mathf.Sqrt(2.0f * kGravity * yMax) / sinTrajectoryAngle;
		
		// The time to rise and fall back to launch height: 4/√5 ≈ 1.79 s in the example, over
		// which horizontal travel would be 8.
		float flightTime = 2.0f * initialVelocity * sinTrajectoryAngle / kGravity;
		
		float distanceCovered = initialVelocity * flightTime * cosTrajectoryAngle;
		
		float adjustmentFactor = z / distanceCovered;
		
		// Scales time so that horizontal speed times flight time equals z: 6/8 turns 1.79 s into
		// about 1.34 s. Speed and angle keep their values.
		flightTime *= adjustmentFactor;
		
		TrajectoryData trajectoryData = new TrajectoryData();
		trajectoryData.StartPosition = startPosition;
		trajectoryData.EndPosition = endPosition;
		trajectoryData.FlightTime = flightTime;
		trajectoryData.InitialVelocity = initialVelocity;
		trajectoryData.TrajectoryAngle = trajectoryAngle;
		trajectoryData.IsParabolic = true;
		
		return trajectoryData;
	}
	
	/// <summary>
	/// timeFactor is the fraction of the flight, 0 at StartPosition and 1 at EndPosition. The
	/// formula is applied whatever IsParabolic holds.
	/// </summary>
	public Vector3 GetPointOnTrajectoryAtTime(TrajectoryData trajectoryData, float timeFactor){
		Vector3 startPosition = trajectoryData.StartPosition;
		Vector3 endPosition = trajectoryData.EndPosition;
		
		float timeToUse = trajectoryData.FlightTime * timeFactor;

		// Launches from the lower end and runs time backwards, so the arc always rises from the
		// lower point, matching how GetTrajectoryData measured yMax.
		if(trajectoryData.StartPosition.y > trajectoryData.EndPosition.y){
			startPosition = trajectoryData.EndPosition;
			endPosition = trajectoryData.StartPosition;
			timeToUse = trajectoryData.FlightTime * (1.0f - timeFactor);
		}
		
		Vector3 diff = endPosition - startPosition;
		diff.y = 0.0f;
		diff.Normalize();
		float si = Mathf.Sin(trajectoryData.TrajectoryAngle);
		float co = Mathf.Cos(trajectoryData.TrajectoryAngle);
		
		float dis = trajectoryData.InitialVelocity * timeToUse * co;
		// The 5 is half of kGravity written out, so the two must change together.
		float yPos = trajectoryData.InitialVelocity * timeToUse * si - 5.0f * timeToUse * timeToUse;
		
		return startPosition + diff * dis + Vector3.up * yPos;
	}
	
	/// <summary>
	/// Hit types without a case get the hitter's own height back.
	/// </summary>
	public float GetMinimumHeightToClearNet(HitType hitType, float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		float heightToClearNet = hitStartPosition.y;
		
		switch(hitType){
		case HitType.Attack:
			heightToClearNet = GetMinimumHeightToClearNetForAttack(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		case HitType.OneHandedTip:
			heightToClearNet = GetMinimumHeightToClearNetForTipShot(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		case HitType.TwoHandedTip:
			heightToClearNet = GetMinimumHeightToClearNetForTipShot(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		case HitType.RollShot:
			heightToClearNet = GetMinimumHeightToClearNetForRollShot(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		}
		
		return heightToClearNet;
	}
	
	private float GetMinimumHeightToClearNetForAttack(float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		Vector3 diretionOfLeftCourt = CourtHelper.GetSharedCourtHelper().GetLeftDiretion(1);
		
		Vector3 diretionOfRightCourt = CourtHelper.GetSharedCourtHelper().GetRightDiretion(1);
		
		float startDepth = hitStartPosition.z;
		float startWidth = hitStartPosition.x;
		
		float endDepth = ballReceivingPosition.z;
		float endWidth = ballReceivingPosition.x;
		
		// Slope of width over depth along the hitter-to-receiver line. yIntercept is the depth
		// where that line reaches width 0, and it is laid along the court's left direction as the
		// net crossing.
		float slope = (startWidth - endWidth) / (startDepth - endDepth);
		
		float yIntercept = startDepth - startWidth / slope;
		
		// 0.1 is the clearance kept above the net top.
		float netTopHeight = netHeight + 0.1f;
		
		// get the position where ball will hit net
		Vector3 posWhereBallHitsNet = diretionOfLeftCourt * yIntercept + Vector3.up * netTopHeight;
		
		Vector3 angleOfElevation = posWhereBallHitsNet - ballReceivingPosition;
		angleOfElevation.y = 0;
		
		Vector3 angleOfDepression = hitStartPosition - ballReceivingPosition;
		angleOfDepression.y = 0;
		
		float distToNet = angleOfElevation.magnitude;
		
		float netCrossingHeight = posWhereBallHitsNet.y;
		
		float elevationSlope = (netCrossingHeight - ballReceivingPosition.y) / distToNet;
		
		float distToAttack = angleOfDepression.magnitude;
		
		// Extends the straight line from the receiver through the net-top point back to the
		// hitter's distance. A receiver at height 1, a crossing 2.5 high at 6 units and a hitter
		// at 9 give 0.25·3 + 2.5 = 3.25.
		float requiredHeight = elevationSlope * (distToAttack - distToNet) + netCrossingHeight;
		
		float heightToClearNet = hitStartPosition.y;
		
		// The result is never below the hitter's current height.
		if(heightToClearNet < requiredHeight){
			heightToClearNet = requiredHeight;
		}
		
		return heightToClearNet;
	}
	
	private float GetMinimumHeightToClearNetForTipShot(float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		Vector3 diretionOfLeftCourt = CourtHelper.GetSharedCourtHelper().GetLeftDiretion(1);
		
		float startDepth = hitStartPosition.z;
		float startWidth = hitStartPosition.x;
		
		float endDepth = ballReceivingPosition.z;
		float endWidth = ballReceivingPosition.x;
		
		float slope = (startWidth - endWidth) / (startDepth - endDepth);
		
		float yIntercept = startDepth - startWidth / slope;
		
		// Heights from here on are relative to the receiver.
		float netTopHeight = netHeight + 0.1f - ballReceivingPosition.y;
		
		// get the position where ball will hit net
		Vector3 posWhereBallHitsNet = diretionOfLeftCourt * yIntercept + Vector3.up * netTopHeight;
		
		Vector3 angleOfElevation = hitStartPosition - posWhereBallHitsNet;
		angleOfElevation.y = 0;
		
		Vector3 angleOfDepression = ballReceivingPosition - posWhereBallHitsNet;
		angleOfDepression.y = 0;
		
		float distToTip = angleOfElevation.magnitude;
		
		// Horizontal positions are measured from the net crossing, with the hitter at +distToTip
		// and the receiver at this negative value.
		float distToBallReceivingPos = -angleOfDepression.magnitude;
		
		float b = 2.0f * distToTip + Mathf.Abs(distToBallReceivingPos);
		
		float a = netTopHeight / (b * distToBallReceivingPos);
		
		// The parabola a(u - b)(u - d) is zero at the receiver and equals netTopHeight at the net.
		// Since b is 2·distToTip - d, it peaks above the hitter, and its value there is the
		// height. Example: a net top of 2, a hitter 2 from the net and a receiver 6 from it give b
		// 10, a -1/30 and 64/30 ≈ 2.13 above the receiver.
		float requiredHeight = a * (distToTip - b) * (distToTip - distToBallReceivingPos);
		
		requiredHeight += ballReceivingPosition.y;
		
		float heightToClearNet = hitStartPosition.y;
		
		if(heightToClearNet < requiredHeight){
			heightToClearNet = requiredHeight;
		}
		
		return heightToClearNet;
	}

	private float GetMinimumHeightToClearNetForRollShot(float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		Vector3 diretionOfLeftCourt = CourtHelper.GetSharedCourtHelper().GetLeftDiretion(1);
		
		float startDepth = hitStartPosition.z;
		float startWidth = hitStartPosition.x;
		
		float endDepth = ballReceivingPosition.z;
		float endWidth = ballReceivingPosition.x;
		
		float slope = (startWidth - endWidth) / (startDepth - endDepth);
		
		float yIntercept = startDepth - startWidth / slope;
		
		float netTopHeight = netHeight + 0.1f - ballReceivingPosition.y;
		
		Vector3 posWhereBallHitsNet = diretionOfLeftCourt * yIntercept + Vector3.up * netTopHeight;
		
		Vector3 angleOfElevation = hitStartPosition - posWhereBallHitsNet;
		angleOfElevation.y = 0;
		
		Vector3 angleOfDepression = ballReceivingPosition - posWhereBallHitsNet;
		angleOfDepression.y = 0;
		
		// Halving puts the parabola's peak midway between the net and the hitter.
		float distToTip = angleOfElevation.magnitude / 2.0f;
		
		float distToEndPos = -angleOfDepression.magnitude;
		
		float b = 2.0f * distToTip + Mathf.Abs(distToEndPos);
		
		float a = netTopHeight / (b * distToEndPos);
		
		float requiredHeight = a * (distToTip - b) * (distToTip - distToEndPos);

		requiredHeight += ballReceivingPosition.y;

		// Unlike the attack and tip cases, the result is not raised to the hitter's height.
		return requiredHeight;
	}
	
	/// <summary>
	/// Hit types without a case return Vector3.zero.
	/// </summary>
	public Vector3 GetBallLandingPosition(HitType hitType, float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		Vector3 bounceStartPosition = Vector3.zero;
		
		switch(hitType){
		case HitType.Attack:
			bounceStartPosition = GetBallLandingPositionForAttack(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		case HitType.OneHandedTip:
			bounceStartPosition = GetBallLandingPositionForTipShot(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		case HitType.TwoHandedTip:
			bounceStartPosition = GetBallLandingPositionForTipShot(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		case HitType.RollShot:
			bounceStartPosition = GetBallLandingPositionForRollShot(netHeight, hitStartPosition, ballReceivingPosition);
			break;
		}
		
		return bounceStartPosition;
	}
	
	private Vector3 GetBallLandingPositionForAttack(float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		Vector3 angleOfElevation = hitStartPosition - ballReceivingPosition;
		
		angleOfElevation.y = 0;
		
		float distToHitStartPos = angleOfElevation.magnitude;
		
		float startHeight = hitStartPosition.y;
		
		float endXPos = 0.0f;
		
		float endHeight = ballReceivingPosition.y;
		
		float endYPos = ballReceivingPosition.x;
		
		// Height lost per unit of horizontal distance along the straight line from the hitter
		// through the receiver.
		float slope = (startHeight - endHeight) / (distToHitStartPos - endXPos);
		
		float groundHeight = CourtHelper.GetSharedCourtHelper().GetGroundHeight() + 0.1f;
		
		float heightToDrop = groundHeight - startHeight;
		
		float distToLand = heightToDrop / slope;
		
		float distToFall = distToLand + distToHitStartPos;
		
		angleOfElevation.Normalize();
		
		// Continues that line past the receiver until it falls to ground height plus 0.1. A hitter
		// 3 high and 9 away with the receiver at 1 and ground at 0 gives distToLand -13.05 and
		// distToFall -4.05, so the ball lands 4.05 beyond the receiver, away from the hitter.
		Vector3 groundPos = ballReceivingPosition + angleOfElevation * distToFall;
		groundPos.y = groundHeight;
		
		return groundPos;
	}

	private Vector3 GetBallLandingPositionForTipShot(float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		Vector3 diretionOfLeftCourt = CourtHelper.GetSharedCourtHelper().GetLeftDiretion(1);
		
		float startDepth = hitStartPosition.z;
		float startWidth = hitStartPosition.x;
		
		float endDepth = ballReceivingPosition.z;
		float endWidth = ballReceivingPosition.x;
		
		float slope = (startWidth - endWidth) / (startDepth - endDepth);
		
		float yIntercept = startDepth - startWidth / slope;
		
		float netTopHeight = netHeight + 0.1f - ballReceivingPosition.y;
		
		Vector3 posWhereBallHitsNet = diretionOfLeftCourt * yIntercept + Vector3.up * netTopHeight;
		
		Vector3 angleOfElevation = hitStartPosition - posWhereBallHitsNet;
		angleOfElevation.y = 0;
		
		Vector3 angleOfDepression = ballReceivingPosition - posWhereBallHitsNet;
		angleOfDepression.y = 0;
		
		float distToHitStartPosFromNet = angleOfElevation.magnitude;
		
		float distToEndPos = -angleOfDepression.magnitude;
		
		float b = 2.0f * distToHitStartPosFromNet + Mathf.Abs(distToEndPos);
		
		float a = netTopHeight / (b * distToEndPos);
		
		// The hitter's height above the receiver, used as the peak of a parabola with the same
		// curvature a, centred above the hitter.
		float endYPos = hitStartPosition.y - ballReceivingPosition.y;
		
		// Solves the tip parabola, with heights relative to the receiver, for where it meets height
		// zero; the positive root is swapped for the negative one so the landing falls on the
		// receiver side of the net.
		float p = distToHitStartPosFromNet + Mathf.Sqrt(-endYPos / a);
		
		if(p > 0){
			// Example continued: with a at -1/30 and the hitter 3 above the receiver, √90 ≈ 9.49
			// gives p ≈ -7.49, a landing 7.49 from the net on the receiver side.
			p = distToHitStartPosFromNet - Mathf.Sqrt(-endYPos / a);
		}
		
		angleOfDepression.Normalize();
		
		// p is negative here, so this moves |p| from the net crossing toward the receiver side.
		// The height is then replaced by ground plus 0.1.
		Vector3 groundPos = posWhereBallHitsNet - angleOfDepression * p;
		groundPos.y = CourtHelper.GetSharedCourtHelper().GetGroundHeight() + 0.1f;
		
		return groundPos;
	}

	private Vector3 GetBallLandingPositionForRollShot(float netHeight, Vector3 hitStartPosition, Vector3 ballReceivingPosition){
		Vector3 diretionOfLeftCourt = CourtHelper.GetSharedCourtHelper().GetLeftDiretion(1);
		
		float startDepth = hitStartPosition.z;
		float startWidth = hitStartPosition.x;
		
		float endDepth = ballReceivingPosition.z;
		float endWidth = ballReceivingPosition.x;
		
		float slope = (startWidth - endWidth) / (startDepth - endDepth);
		
		float yIntercept = startDepth - startWidth / slope;
		
		float netTopHeight = netHeight + 0.1f - ballReceivingPosition.y;
		
		Vector3 posWhereBallHitsNet = diretionOfLeftCourt * yIntercept + Vector3.up * netTopHeight;
		
		Vector3 angleOfElevation = hitStartPosition - posWhereBallHitsNet;
		angleOfElevation.y = 0;
		
		Vector3 angleOfDepression = ballReceivingPosition - posWhereBallHitsNet;
		angleOfDepression.y = 0;
		
		float distToTipStart = angleOfElevation.magnitude / 2.0f;
		
		float distToEndPos = -angleOfDepression.magnitude;
		
		float b = 2.0f * distToTipStart + Mathf.Abs(distToEndPos);
		
		float a = netTopHeight / (b * distToEndPos);
		
		// The roll parabola's peak at its midpoint vertex, relative to the receiver.
		float endYPos = (distToTipStart - b) * (distToTipStart - distToEndPos);
		endYPos *= a;
		
		// Keeps that peak at least 0.5 above the hitter's height relative to the receiver.
		if(endYPos - (hitStartPosition.y - ballReceivingPosition.y) < 0.5f){
			endYPos = (hitStartPosition.y - ballReceivingPosition.y) + 0.5f;
		}
		
		// Same root choice as the tip shot, around the midpoint vertex.
		float p = distToTipStart + Mathf.Sqrt(-endYPos / a);
		
		if(p > 0){
			p = distToTipStart - Mathf.Sqrt(-endYPos / a);
		}
		
		angleOfDepression.Normalize();
		
		Vector3 groundPos = posWhereBallHitsNet - angleOfDepression * p;
		groundPos.y = CourtHelper.GetSharedCourtHelper().GetGroundHeight() + 0.1f;
		
		return groundPos;
	}
}
