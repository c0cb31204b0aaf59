using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EncryptionTests
{
    [Fact]
    public void DecryptGivesBackTheEncryptedText()
    {
        string secret = Encryption.Encrypt("{\"IsPurchased\":true}");
        Assert.NotEqual("{\"IsPurchased\":true}", secret);
        Assert.Equal("{\"IsPurchased\":true}", Encryption.Decrypt(secret));
    }

    [Fact]
    public void EmptyTextIsRefused()
    {
        Assert.Throws<ArgumentNullException>(() => Encryption.Encrypt(""));
        Assert.Throws<ArgumentNullException>(() => Encryption.Decrypt(null));
    }
}

public class CourtAndTrajectoryTests : IDisposable
{
    readonly CourtHelper _court;
    readonly TrajectoryHelper _trajectory;

    public CourtAndTrajectoryTests()
    {
        Engine.Reset();
        _court = new GameObject("CourtHelper").AddComponent<CourtHelper>();
        _court.SideOrigin1 = new GameObject("Side1").transform;
        _court.SideOrigin1.position = new Vector3(-9, 0, 4.5f);
        _court.SideOrigin1.rotation = Quaternion.Euler(0, 90, 0);
        _court.SideOrigin2 = new GameObject("Side2").transform;
        _court.SideOrigin2.position = new Vector3(9, 0, -4.5f);
        _court.SideOrigin2.rotation = Quaternion.Euler(0, -90, 0);
        _trajectory = new GameObject("TrajectoryHelper").AddComponent<TrajectoryHelper>();
    }

    public void Dispose() { Engine.Reset(); }

    [Fact]
    public void NormalizedCourtPositionsRoundTripOnEachSide()
    {
        Assert.Equal(Vector3.zero, _court.GetFloorPosition(1, new Vector2(0.5f, 1f)));
        Assert.Equal(Vector3.zero, _court.GetFloorPosition(2, new Vector2(0.5f, 1f)));
        Vector3 backCorner = _court.GetFloorPosition(2, new Vector2(0, 0));
        Assert.Equal(new Vector3(9, 0, -4.5f), backCorner);
        Vector2 back = _court.GetNormalizedPosition(1, new Vector3(-4.5f, 0, 2.25f));
        Assert.Equal(0.25f, back.x, 3);
        Assert.Equal(0.5f, back.y, 3);
        Assert.Equal(Vector3.right, _court.GetForwardDiretion(1));
    }

    [Fact]
    public void ParabolaRunsFromStartToEndOverItsFlightTime()
    {
        var start = new Vector3(0, 1, -6);
        var end = new Vector3(1, 2.5f, -1);
        TrajectoryData data = _trajectory.GetTrajectoryData(start, end, 2f);
        Assert.True(data.FlightTime > 0);
        Assert.True(Vector3.Distance(start, _trajectory.GetPointOnTrajectoryAtTime(data, 0)) < 0.05f);
        Assert.True(Vector3.Distance(end, _trajectory.GetPointOnTrajectoryAtTime(data, 1)) < 0.05f);
        float highest = 0;
        for (float t = 0; t <= 1; t += 0.01f) highest = Math.Max(highest, _trajectory.GetPointOnTrajectoryAtTime(data, t).y);
        Assert.True(highest > end.y + 1.5f, "the ball rises about the height above the higher end");
    }

    [Fact]
    public void OnARaisedCourtTipsLandAndSettersJumpAsOnTheFloor()
    {
        var hit = new Vector3(1, 3.2f, 0.5f);
        var receiver = new Vector3(-4, 1, 1);
        Vector3 onTheFloor = _trajectory.GetBallLandingPosition(HitType.OneHandedTip, 2.43f, hit, receiver);
        _court.SideOrigin1.position += Vector3.up * 0.5f;
        Vector3 raised = _trajectory.GetBallLandingPosition(HitType.OneHandedTip, 2.93f, hit + Vector3.up * 0.5f, receiver + Vector3.up * 0.5f);
        Assert.True(Vector3.Distance(onTheFloor + Vector3.up * 0.5f, raised) < 0.001f, onTheFloor + " raised to " + raised);

        var setter = new GameObject("Setter");
        var locomotion = setter.AddComponent<PlayerLocomotionController>();
        locomotion.PlayerAnimator = setter.AddComponent<Animator>();
        Engine.Run(0.05f);
        locomotion.Init();
        locomotion.JumpForSet = true;
        locomotion.SetJumpHeight = 0.4f;
        locomotion.ChangeState(PlayerState.Idle, PlayerState.Set);
        locomotion.PlayerAnimator.SetFloat("FingeringStraightJumpCurve", 1f);
        Engine.Run(0.05f);
        Assert.Equal(0.9f, setter.transform.position.y, 3);
    }

    [Fact]
    public void AttackFliesStraightAtFifteenUnitsASecond()
    {
        var positions = new BallPositionData
        {
            PassStartPosition = new Vector3(0, 1, 6), SetStartPosition = new Vector3(1, 2.5f, 1), PassHeight = 2,
            HitStartPosition = new Vector3(3, 3, 0.5f), SetHeight = 1.5f, HitHeight = 1,
            HitEndPosition = new Vector3(3, 0, -5.5f), IdealReceivingPosition = new Vector3(3, 1, -5),
            BounceEndPosition = new Vector3(3, 0, -9), BounceHeight = 1,
        };
        BallTrajectoryData flights = _trajectory.GetBallTrajectoryData(positions, HitType.Attack);
        Assert.False(flights.HitTrajectoryData.IsParabolic);
        Assert.Equal((positions.HitEndPosition - positions.HitStartPosition).magnitude / 15f, flights.HitTrajectoryData.FlightTime, 4);
        Assert.True(flights.SetTrajectoryData.IsParabolic);
        Assert.Equal(positions.SetStartPosition, flights.PassTrajectoryData.EndPosition);
    }
}
