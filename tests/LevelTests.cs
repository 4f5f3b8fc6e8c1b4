/*
 * Plays the main level through scene commands and checks the truck, missions and saves. It covers
 * spawning on a new game and on continue, the mission panel, and taking a mission of each type. It
 * also covers how a mission ends: by delivery, by the timer, by cargo health or by cancel.
 * TakeMission is the shared setup: it starts a new game and changes mission 0's type before the
 * truck reaches it, so the panel and trailer follow the chosen type. A resumed mission is checked
 * to be a fresh MissionScript that takes over currentMission with the saved remaining time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    GameObject Truck() { return GameObject.FindGameObjectWithTag("Player"); }

    MissionScript Mission(int id) { return Find("Mission" + id).GetComponent<MissionScript>(); }

    /// <summary>A new game with the first truck, then mission 0, made of the given type, taken.</summary>
    MissionScript TakeMission(int type)
    {
        Level();
        MissionScript mission = Mission(0);
        mission.missionType = type;
        // Touching the mission's trigger with the Connector opens its panel, and ButtonOk accepts
        // the mission.
        Play("drive 0 0 5", "enter Mission0 Connector", "tap ButtonOk");
        return mission;
    }

    [Fact]
    public void ANewGameSpawnsTheTruckAtTheStartWithAThousand()
    {
        Level();
        Assert.Equal(Find("StartPoint").transform.position.ToString(), Truck().transform.position.ToString());
        Assert.Equal("1000", Text("Money"));
        Assert.True(Shown("Mission0"));
    }

    [Fact]
    public void ContinueSpawnsTheTruckChosenForTheNewGame()
    {
        StartGame();
        NewGame(right: 1);
        Assert.True(Shown("Truck1(Clone)"));

        Play("tap ButtonPause", "tap ButtonMainMenu", "wait 1", "tap ButtonContinue", "wait 1");

        Assert.Equal("MainLevel", Engine.SceneName);
        Assert.True(Shown("Truck1(Clone)"));
        Assert.False(Shown("Truck0(Clone)"));
    }

    [Fact]
    public void PausingSavesAndContinueSpawnsTheTruckWhereItWas()
    {
        Level();
        Play("drive 30 -30 5", "tap ButtonPause");
        // Pausing alone writes the save: the player triple and the continue flag are stored, along
        // with a rotation of about 90 degrees left by the drive.
        Assert.Equal(new[] { 1000, 0, 0 }, GameSaver.LoadPlayer());
        Assert.Equal(1, GameSaver.LoadContinue());
        Assert.Equal(90f, GameSaver.LoadPlayerRotation().y, 1);

        Play("tap ButtonMainMenu", "wait 1", "tap ButtonContinue", "wait 1");

        // Continue puts the truck back at the saved spot (30, 0, -30) rather than at the start
        // point.
        Assert.Equal(new Vector3(30, 0, -30).ToString(), Truck().transform.position.ToString());
        Assert.Equal(90f, Truck().transform.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void AMissionShowsItsDetailsAndNoClosesIt()
    {
        Level();
        Play("drive 0 0 5", "enter Mission0 Truck0(Clone)");
        Assert.True(Shown("MissionPanel") && Shown("PanelMType1"));
        Assert.Equal("120", Text("MissionMoney"));
        Assert.Equal("120", Text("MissionTime"));
        // The open mission panel nearly stops time with a scale of 0.001, and ButtonC restores 1.
        Assert.Equal(0.001f, Time.timeScale);

        Play("tap ButtonC");
        Assert.False(Shown("MissionPanel") || Shown("Pricep1(Clone)"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TakingAMissionHitchesItsTrailerAndStartsItsCounters()
    {
        // Indexed by mission type: type 1 shows TimerPanel, type 2 only Health1Panel, and type 3
        // TimerPanel and HealthPanel; index 0 is unused.
        var panels = new[] { null, new[] { "TimerPanel" }, new[] { "Health1Panel" }, new[] { "TimerPanel", "HealthPanel" } };
        for (int type = 1; type <= 3; type++)
        {
            TakeMission(type);
            Assert.True(Shown("Pricep" + type + "(Clone)"));
            Assert.True(Shown("Cargo" + PricepTrailerScript.c + "(Clone)"));
            Assert.Equal(new[] { "TimerPanel", "HealthPanel", "Health1Panel" }.Where(Shown), panels[type]);
            // While a mission runs, the truck pulls with 3500 torque and the camera sits at 18;
            // cancelling brings the camera back to 10.27.
            Assert.Equal(2000 + 1500, The<RCCCarControllerV2>().engineTorque);
            Assert.Equal(18, The<RCCCarCamera>().distance);
            Assert.True(MyGameManager.isMissionStart);
            Assert.Equal(new[] { "Mission0" }, GameObject.FindGameObjectsWithTag("Mission").Select(m => m.name));
            Play("wait 2");
            // Two seconds off the 120 second limit leave 118; type 2 has no timer, so the text
            // stays empty.
            Assert.Equal(type == 2 ? "" : "118", GameMenu.instance.missionTimer.text);
        }
    }

    [Fact]
    public void TwoTrailerCollidersInTheDestinationFinishTheMission()
    {
        TakeMission(1);
        // One trailer collider in the destination is not enough, even after leaving and entering
        // again; a second collider, Pricep1(Clone), completes the delivery.
        Play("drive 3 118 5", "enter DestinationPoint0 Trailer1");
        Assert.True(MyGameManager.isMissionStart);
        Play("leave DestinationPoint0 Trailer1", "enter DestinationPoint0 Trailer1");
        Assert.True(MyGameManager.isMissionStart);

        Play("enter DestinationPoint0 Pricep1(Clone)");

        Assert.False(MyGameManager.isMissionStart);
        Assert.Equal(new Vector3(0, 0, 125).ToString(), Truck().transform.position.ToString());
        Assert.True(Shown("DoneMissionPanel") && Shown("DeliveredTrailer1"));
        Assert.Equal("120", Text("DoneMoney"));
        // The reward of 120 lifts money from 1000 to 1120 and xp from 0 to 1, and both reach the
        // save.
        Assert.Equal(1120, MyGameManager.playerMoney);
        Assert.Equal(1, MyGameManager.playerXp);
        Assert.Equal(-1, GameSaver.LoadCMissionId());
        Assert.Equal(new[] { 1120, 1, 0 }, GameSaver.LoadPlayer());
        Assert.False(Shown("Pricep1(Clone)") || Shown("Mission0") || Shown("TimerPanel"));
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Mission"));
        Assert.True(Shown("CarShop0"));
    }

    [Fact]
    public void TheTimerRunningOutFailsTheMission()
    {
        TakeMission(3);
        // After 119 seconds the mission is still running; 1.1 seconds more pass the 120 second
        // limit.
        Play("wait 119");
        Assert.True(MyGameManager.isMissionStart);
        Play("wait 1.1");
        Assert.False(MyGameManager.isMissionStart);
        Assert.True(Shown("FMissionPanel"));
        Assert.False(Shown("Pricep3(Clone)") || Shown("TimerPanel") || Shown("HealthPanel"));
        Assert.Equal(-1, GameSaver.LoadCMissionId());
    }

    [Fact]
    public void CargoHealthReachingZeroFailsTheMission()
    {
        TakeMission(2);
        Play("drive 0 20 40");
        // Four rounds of hits bring cargo health from 100 to 20 and money from 1000 to 840, so one
        // more hit on Mission0 ends the mission.
        for (int i = 0; i < 4; i++) Play("hit Pricep2(Clone) Ground", "hit Pricep2(Clone) Mission0", "wait 0.5");
        Assert.Equal("20", Text("Health1"));
        Assert.Equal(840, MyGameManager.playerMoney);
        Play("hit Pricep2(Clone) Mission0");
        Assert.False(MyGameManager.isMissionStart);
        Assert.True(Shown("FMissionPanel"));
    }

    [Fact]
    public void CancelInThePauseMenuFailsTheMission()
    {
        TakeMission(1);
        Play("tap ButtonPause");
        Assert.True(Shown("PanelPMission") && Shown("PanelPMType1") && !Shown("PanelPFree"));
        Play("tap ButtonPCancel");
        Assert.True(Shown("FMissionPanel") && !Shown("PausePanel"));
        Assert.False(MyGameManager.isMissionStart || Shown("Pricep1(Clone)"));
        Assert.Equal(10.27f, The<RCCCarCamera>().distance);
        Play("tap ButtonFContinue");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("SteeringWheel"));
    }

    [Fact]
    public void ANewGameAfterLeavingATakenMissionCanTakeOne()
    {
        TakeMission(1);
        // Leaving through the main menu with a mission taken must not stop the next new game from
        // taking one.
        Play("tap ButtonPause", "tap ButtonMainMenu", "wait 1");
        NewGame();
        Play("drive 0 0 5", "enter Mission0 Connector");
        Assert.True(Shown("MissionPanel"));
        Play("tap ButtonOk");
        Assert.True(MyGameManager.isMissionStart && Shown("Pricep1(Clone)"));
    }

    [Fact]
    public void AMissionInProgressIsResumedWithItsRemainingTime()
    {
        MissionScript taken = TakeMission(3);
        Play("wait 10", "tap ButtonPause");
        // Ten seconds into the 120 second limit the pause panel shows 110, and after resuming, one
        // more second shows 109.
        Assert.Equal("110", Text("PMissionTime"));
        Play("tap ButtonMainMenu", "wait 1", "tap ButtonContinue", "wait 1");

        MissionScript mission = Mission(0);
        Assert.NotSame(taken, mission);
        Assert.Same(mission, MissionScript.currentMission);
        Assert.Equal(new[] { 3, 120, 10, 120, 100 }, new[] { mission.missionType, mission.missionMoney, mission.missionXp, mission.missionTime, mission.missionHealth });
        Assert.True(Shown("Pricep3(Clone)") && Shown("TimerPanel") && Shown("HealthPanel"));
        Assert.Equal(new[] { "Mission0" }, GameObject.FindGameObjectsWithTag("Mission").Select(m => m.name));
        Play("wait 1");
        Assert.Equal("109", Text("Timer"));
    }
}
