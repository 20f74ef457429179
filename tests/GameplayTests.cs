/*
 * Checks the level's trigger and collision scripts by loading level 1, feeding contact events
 * named by script and tag, then reading back objects, animator state and logged ad calls. Each
 * test seeds "prefs" and runs "load level" first, so the scripts' objects exist.
 */
using UnityEngine;
using Xunit;

public class BarrierControllerTests : GameTest
{
    [Fact]
    public void ArmyTruckRaisesThePoleAndLeavingLowersIt()
    {
        // An ArmyTruck contact raises the barrier; the animator string lists each parameter set so
        // far.
        Play("prefs Level_1 1", "load level", "enter BarrierController ArmyTruck");
        Assert.Equal("Animator BarrierUp=True", game.Find("BarrierPole").GetComponent<Animator>().ToString());

        Play("exit BarrierController ArmyTruck");
        Assert.Equal("Animator BarrierUp=False", game.Find("BarrierPole").GetComponent<Animator>().ToString());
    }

    [Fact]
    public void OtherTagsLeaveThePole()
    {
        Play("prefs Level_1 1", "load level", "enter BarrierController Troop4");

        // The bare "Animator" string means no parameter was ever set, so a Troop4 contact leaves
        // the barrier alone.
        Assert.Equal("Animator", game.Find("BarrierPole").GetComponent<Animator>().ToString());
    }
}

public class CargoControllerTests : GameTest
{
    [Fact]
    public void WaterContactsSwitchTheWater()
    {
        Play("prefs Level_1 1", "load level", "enter CargoController WaterOn");
        Assert.True(Active("Water"));

        Play("enter CargoController WaterOff");
        Assert.False(Active("Water"));
    }

    [Fact]
    public void HittingABarrierFailsTheLevelOnce()
    {
        Play("prefs Level_1 1", "load level", "hit CargoController Barrier");

        Assert.False(game.Find("CargoController").GetComponent<BoxCollider>().enabled);
        Assert.False(game.Find("PlayerTruck").GetComponent<RCCCarControllerV2>().SteerCheck);
        Assert.True(Active("LevelFailed"));
        Assert.Equal(1, Count("AdsScript.RemoveSmartBanner"));

        // A second hit and another second of waiting still leave each delayed ad logged once, so
        // the failure runs a single time.
        Play("hit CargoController Barrier", "wait 1");
        Assert.Equal(1, Count("AdsScript.ShowAdOnLevelFail"));
        Assert.Equal(1, Count("AdsScript.ShowBottomRightNativeAd"));
    }
}

public class LevelFailedScriptTests : GameTest
{
    [Fact]
    public void StayingMoreThanASecondFailsTheLevelOnce()
    {
        Play("prefs Level_1 1", "load level", "enter LevelFailedScript ArmyTruck", "wait 0.9");
        Assert.False(Active("LevelFailed"));

        // 0.9 s inside leaves the panel hidden; 0.2 s more makes 1.1 s, past the one-second limit.
        Play("wait 0.2");
        Assert.True(Active("LevelFailed"));
        Assert.False(game.Find("PlayerTruck").GetComponent<RCCCarControllerV2>().SteerCheck);

        Play("wait 1.5");
        Assert.Equal(1, Count("AdsScript.ShowAdOnLevelFail"));
        Assert.Equal(1, Count("AdsScript.ShowTopRightNativeAd"));
        Assert.Equal(0.001f, Time.timeScale);
    }

    [Fact]
    public void SeparateStaysAddUp()
    {
        // 0.6 s inside, 1 s outside, then 0.6 s more: the 1.2 s total fails the level though
        // neither stay passed one second.
        Play("prefs Level_1 1", "load level", "enter LevelFailedScript ArmyTruck", "wait 0.6", "exit LevelFailedScript ArmyTruck");
        Play("wait 1", "enter LevelFailedScript ArmyTruck", "wait 0.6");

        Assert.True(Active("LevelFailed"));
    }

    [Fact]
    public void OtherTagsDoNotFail()
    {
        Play("prefs Level_1 1", "load level", "enter LevelFailedScript Troop4", "wait 2");

        Assert.False(Active("LevelFailed"));
    }
}

public class ArmyPickupTests : GameTest
{
    [Fact]
    public void Troop4ContactSetsTroop4AndOtherTagsNothing()
    {
        // The troop flags are static and outlive a test, so they are cleared before the contacts
        // are checked.
        ArmyPickup.Troop1 = ArmyPickup.Troop4 = false;
        Play("prefs Level_1 1", "load level", "enter ArmyPickup Troop1");
        Assert.False(ArmyPickup.Troop1 || ArmyPickup.Troop4);

        Play("enter ArmyPickup Troop4");
        Assert.True(ArmyPickup.Troop4);
    }
}

public class HelicopterMoveTests : GameTest
{
    [Fact]
    public void MovesTowardItsTargetAStepAtATimeAndStopsThere()
    {
        Play("prefs Level_1 1", "load level", "wait 0.02");
        // After one 0.02 s frame the helicopter stands one step along its path; 0.2 s later it
        // sits on the target.
        Assert.True(game.Find("HelicopterMove").transform.position == new Vector3(0f, 40f, 1.2f));

        Play("wait 0.2");
        Assert.True(game.Find("HelicopterMove").transform.position == game.Find("Target").transform.position);
    }
}
