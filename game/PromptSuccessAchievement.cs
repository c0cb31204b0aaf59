/// <summary>
/// Counts only correctly answered prompts. A wrong answer leaves the count unchanged and skips both
/// the progress report and the goal check, because both sit inside the branch.
/// </summary>
public class PromptSuccessAchievement : Achievement {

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
        if (promptInfo.isAnswerCorrect)
        {
            currentConditionCount++;
            ReportProgress();

            if (currentConditionCount >= conditionCount)
            {
                Finish();
            }
        }
    }
}
