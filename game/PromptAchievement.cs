/*
 * Counts every prompt answer, right or wrong, while hooked between DoInit and DoFinish, and
 * reports progress each time until the count reaches the goal.
 */
using UnityEngine;


public class PromptAchievement : Achievement {

    protected override void DoInit()
    {
        _controller.onPromptAnswer += OnPromptAnswer;
    }

    protected override void DoFinish()
    {
        _controller.onPromptAnswer -= OnPromptAnswer;
    }

    private void OnPromptAnswer(PromptInfo promptInfo)
    {
        currentConditionCount++;
        ReportProgress();

        if (currentConditionCount >= conditionCount)
        {
            Finish();
        }
    }
}
