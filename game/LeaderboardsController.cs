using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Adds difficulty points to the player's per-mode leaderboard score and caches the running total
/// so the board is loaded only once per mode.
/// </summary>
public class LeaderboardsController: MonoBehaviour
{

	#region Singleton
	private static LeaderboardsController _instance = null;
	
	public static LeaderboardsController instance
	{
		get
		{
			// Built with new instead of AddComponent, so Unity never attaches this MonoBehaviour
			// to a GameObject; such an object compares equal to null, so the reference itself is
			// tested.
			if ((object)_instance == null)
			_instance = new LeaderboardsController();
			
			return _instance;
		}
	}
	
	#endregion


	private Dictionary<SimulationMode, string> _modeToLeaderboardId;

	private Dictionary<DifficultyLevel, long> _difficultyToScore;

	private Dictionary<SimulationMode, long> _yourCachedScore;
	
	public LeaderboardsController(){
		_yourCachedScore = new Dictionary<SimulationMode, long> ();
		// A value of -1 means the score is not yet known, and the first pass then loads it from
		// the board.
		_yourCachedScore [SimulationMode.DoubleOrNothing] = -1L;
		_yourCachedScore [SimulationMode.Challenge] = -1L;
		_yourCachedScore [SimulationMode.BestOutOf10] = -1L;
		
		_modeToLeaderboardId = new Dictionary<SimulationMode, string> ();
		
		// The build type is fixed to Google Play here, so the Amazon branch never runs.
		string buildType = NativeCodeUtilsKey.platformGooglePlay;
		if (buildType == NativeCodeUtilsKey.platformAmazon) {
			_modeToLeaderboardId [SimulationMode.DoubleOrNothing] = "vs_leaderboard_double_or_nothing";
			_modeToLeaderboardId [SimulationMode.Challenge] = "vs_leaderboard_timed_challenge";
			_modeToLeaderboardId [SimulationMode.BestOutOf10] = "vs_leaderboard_best_of_10";
		} else if (buildType == NativeCodeUtilsKey.platformGooglePlay) {
			_modeToLeaderboardId [SimulationMode.DoubleOrNothing] = "YOUR_DOUBLE_OR_NOTHING_LEADERBOARD_ID";
			_modeToLeaderboardId [SimulationMode.Challenge] = "YOUR_TIMED_CHALLENGE_LEADERBOARD_ID";
			_modeToLeaderboardId [SimulationMode.BestOutOf10] = "YOUR_BEST_OF_10_LEADERBOARD_ID";
		}
		
		
		_difficultyToScore = new Dictionary<DifficultyLevel, long> ();
		// Points per successful pass; for example, a cached 40 plus a Hard pass reports 60.
		_difficultyToScore [DifficultyLevel.Easy] = 10;
		_difficultyToScore [DifficultyLevel.Medium] = 15;
		_difficultyToScore [DifficultyLevel.Hard] = 20;
	}
	
	
	public void OnPassSuccess(SimulationMode simulationMode, DifficultyLevel difficulty)
	{
		// Modes without a leaderboard id are ignored.
		if (_modeToLeaderboardId.ContainsKey (simulationMode)) {
			Debug.Log("passSuccess " + simulationMode + " "+ difficulty +" _yourCachedScore:"+_yourCachedScore [simulationMode] + " _yourCachedScore == -1: " + (_yourCachedScore [simulationMode] == -1));
			// Passes made while the load is still pending also see -1 and start loads of their
			// own; only the first reply takes the board's score.
			if(_yourCachedScore [simulationMode] == -1)
			{
				Social.LoadScores (_modeToLeaderboardId [simulationMode], (scores) =>{ OnLoadedScores(scores, simulationMode, difficulty);});
				
			}else {
				_yourCachedScore [simulationMode] += _difficultyToScore [difficulty];
				Social.ReportScore (_yourCachedScore [simulationMode], _modeToLeaderboardId [simulationMode], (bool b) => {	Debug.Log("else  Social.ReportScore");});
			}
		}
	}
	
	private void OnLoadedScores(IScore[] scores, SimulationMode simulationMode, DifficultyLevel difficulty )
	{
		Debug.Log ("Social.localUser.id: " + Social.localUser.id + "|  ");

		// If the board has no row for the local user, the score starts at 0, so the first Easy
		// pass reports 10. A later reply of a pass made before the first came back only adds its
		// points to the score known by then.
		if(_yourCachedScore [simulationMode] == -1)
		{
			_yourCachedScore [simulationMode] = 0;
			foreach(var itScore in scores)
			{
				Debug.Log("itScore.userID: " + itScore.userID + "|  ");
				if(itScore.userID == Social.localUser.id)
				{
					Debug.Log("Score cashed: " + itScore.value);
					_yourCachedScore [simulationMode] = itScore.value;
					break;
				}
			}
		}
		
		_yourCachedScore [simulationMode] += _difficultyToScore [difficulty];
		Social.ReportScore (_yourCachedScore [simulationMode], _modeToLeaderboardId [simulationMode], (bool b) => {});
		
	}
}
