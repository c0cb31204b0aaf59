/*
 * Counts passes made with the hit kind chosen in the inspector and finishes once the count reaches
 * the goal. DoInit hooks the handler to the controller's pass event and DoFinish unhooks it, so
 * passes are counted only between the two calls.
 */
using UnityEngine;

public class PassFromHitType : Achievement
{

    [SerializeField]
    private AchievementHitType _hitType;

    private enum AchievementHitType
    {
        Attack =1,
        Tip,
        RollShot
    }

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
        if (isNeededType(passInfo.hitType))
        {
            currentConditionCount++;
            ReportProgress();
        }

        if (currentConditionCount >= conditionCount)
        {
            Finish();
        }
    }

    private bool isNeededType(HitType hitType)
    {
        bool hitResult = hitType == HitType.Attack && _hitType == AchievementHitType.Attack;
        hitResult = hitResult || hitType == HitType.RollShot && _hitType == AchievementHitType.RollShot;
        // The one Tip setting matches both one-handed and two-handed tips. Any other hit type, or
        // a setting outside these three, gives false.
        hitResult = hitResult || (hitType == HitType.TwoHandedTip || hitType == HitType.OneHandedTip ) && _hitType == AchievementHitType.Tip;
        return hitResult;
    }
}
