/*
 * Counts passes made at or above the configured difficulty, reports progress after each one, and
 * finishes when the count reaches conditionCount.
 */
using UnityEngine;

public class PassAchievement : Achievement
{

    [SerializeField] private DifficultyLevel _difficulty;

    protected override void DoInit()
    {
        _controller.onPassEvent += OnSuccessfulPass;
    }

	protected override void DoFinish()
	{
		_controller.onPassEvent -= OnSuccessfulPass;
	}

    private void OnSuccessfulPass(PassInfo passInfo)
    {
       
		// Compares the enum values numerically, so a pass counts when its level is not below
		// _difficulty. With a conditionCount of 3, the third qualifying pass finishes the
		// achievement.
		if (_difficulty <= passInfo.difficulty)
        {
			
			currentConditionCount ++;
			ReportProgress(null);
			Debug.Log("report progress inner " + passInfo.difficulty);
            if (currentConditionCount >= conditionCount)
			{
                Finish();
			}
		}
    }
}
