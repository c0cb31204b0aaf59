/*
 * Base component for one achievement, whose progress is a count out of conditionCount. Subclasses
 * must override DoInit and DoFinish, since the base versions throw. Init stores the controller
 * before DoInit runs. Finish sets the count to its maximum, reports it and then calls DoFinish.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;


public class Achievement : MonoBehaviour, IAchievement {

	[SerializeField]
	private string _id;

    public int conditionCount = 10;
    public int currentConditionCount;

    protected AchievementsController _controller;
	
	

	public string id {
		get { return _id; }
		set { _id = value; }
	}
	
	public double percentCompleted {
		get; set;
	}
	
	public bool completed {
		get; private set;
	}
	
	public bool hidden {
		get; private set;
	}
	
	public DateTime lastReportedDate {
		get; private set;
	}

   
	public void Init( AchievementsController controller) {
        _controller = controller;
        DoInit();
	}

    protected virtual void DoInit() {
        throw new System.NotImplementedException("Achievement should override DoInit");
    }

	public void ReportProgress( Action<bool> callback = null) {

        PlayerPrefs.SetInt(id, currentConditionCount);
        Debug.Log("should report progress now :" + id + ": progress : " + 100.0 * currentConditionCount / conditionCount);
        // The count is saved to PlayerPrefs under the id before Social reports the percentage. The
        // percentage is computed as a double, 100 × current / conditionCount, so 3 of 10 gives
        // 30.0. The caller's callback, if one is given, runs after the log with the same success
        // flag.
        Social.ReportProgress( _id, 100.0 * currentConditionCount/conditionCount, (bool isSuccess) => { OnReportProgress( _id, isSuccess ); if (callback != null) callback(isSuccess); } );
	}

    protected void Finish() {
        currentConditionCount = conditionCount;
        ReportProgress(null);
        DoFinish();
    }

    protected virtual void DoFinish() {
        throw new System.NotImplementedException("Achievement should override DoFinish");
    }

	private void OnReportProgress(string id, bool isSuccess) {
        
        Debug.Log("Achievement with id: " + id + " report success: " + isSuccess);
	}
}
