/// <summary>
/// Tracks a run of consecutive passes. On each pass it copies the scene controller's counter
/// instead of adding to its own, so progress follows that counter and goes down if the counter
/// does.
/// </summary>
public class PassInRowAchievement : Achievement {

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
        currentConditionCount = GameSceneController.instance.noOfConsecutivePasses;
        ReportProgress();

        if (currentConditionCount >= conditionCount)
        {
            Finish();
        }
    }
}
