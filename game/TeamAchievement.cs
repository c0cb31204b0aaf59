/*
 * Completes on the first team event from the controller, with no counting or progress report.
 */
using UnityEngine;

public class TeamAchievement : Achievement {


    protected override void DoInit()
    {
        _controller.onTeamEvent += OnTeamChanged;
    }

    protected override void DoFinish()
    {
        _controller.onTeamEvent -= OnTeamChanged;
    }

    private void OnTeamChanged()
    {
        Finish();
    }
}
