/*
 * Counts passes made from the player position set in the inspector, reporting progress on each
 * match, and finishes once the count reaches the goal while hooked to the pass event.
 */
using UnityEngine;

public class PassFromPositionAchievement : Achievement
{

    [SerializeField]
    private PlayerPosition position;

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
        if (passInfo.playerPosition == position)
        {
            currentConditionCount++;
            ReportProgress();
        }

        if (currentConditionCount >= conditionCount)
        {
            Finish();
        }
    }
}
