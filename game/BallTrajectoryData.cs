/// <summary>
/// Holds one TrajectoryData reference per ball movement kind. BallController reads Pass, Set,
/// IdealReceive, Bounce or DefensivePass from it at the moment a movement starts. An unset property
/// stays null, and BallController's step then does nothing.
/// </summary>
public class BallTrajectoryData {
	private TrajectoryData _passTrajectoryData;
	public TrajectoryData PassTrajectoryData {
		get { return _passTrajectoryData; }
		set { _passTrajectoryData = value; }
	}
	
	private TrajectoryData _setTrajectoryData;
	public TrajectoryData SetTrajectoryData {
		get { return _setTrajectoryData; }
		set { _setTrajectoryData = value; }
	}
	
	private TrajectoryData _hitTrajectoryData;
	public TrajectoryData HitTrajectoryData {
		get { return _hitTrajectoryData; }
		set { _hitTrajectoryData = value; }
	}
	
	private TrajectoryData _bounceTrajectoryData;
	public TrajectoryData BounceTrajectoryData {
		get { return _bounceTrajectoryData; }
		set { _bounceTrajectoryData = value; }
	}
	
	private TrajectoryData _defensivePassTrajectoryData;
	public TrajectoryData DefensivePassTrajectoryData {
		get { return _defensivePassTrajectoryData; }
		set { _defensivePassTrajectoryData = value; }
	}
	
	private TrajectoryData _receiveTrajectoryData;
	public TrajectoryData IdealReceiveTrajectoryData {
		get { return _receiveTrajectoryData; }
		set { _receiveTrajectoryData = value; }
	}
}
