/*
 * Drives the main level through command strings and checks money, panels, time scale, cameras,
 * traffic and the HUD. Each test calls Level first, then passes commands such as drive, hit,
 * enter, tap and wait to Play, which returns printed output that some tests search. Results are
 * read back through Find, Shown, Text and The, and through values saved in GameSaver and
 * PlayerPrefs. While a panel holds the game the tests expect a time scale of 0.001, and 1 once
 * play resumes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void AHitAboveSpeedThreeChargesSpeedTimesDamageOncePerHalfSecond()
    {
        Level();
        // Money starts at 1000: the first hit at speed 40 leaves 960, and the second hit in the
        // same half second charges nothing.
        Play("drive 0 -20 40", "hit Truck0(Clone) StartPoint", "hit Truck0(Clone) StartPoint");
        Assert.Equal(960, MyGameManager.playerMoney);
        // Half a second later the same hit charges again, so 960 - 40 = 920.
        Play("wait 0.5", "hit Truck0(Clone) StartPoint");
        Assert.Equal(920, MyGameManager.playerMoney);

        // A wheel hit, a hit on the ground and a hit at speed 3 cost nothing, so money stays at
        // 920.
        Play("wait 0.5", "hit Wheel StartPoint", "hit Truck0(Clone) Ground", "drive 0 -20 3", "hit Truck0(Clone) StartPoint");
        Assert.Equal(920, MyGameManager.playerMoney);
    }

    [Fact]
    public void MoneyStopsAtZeroAndTheGameIsOver()
    {
        Level();
        MyGameManager.playerMoney = 30;
        // With 30 left, a charge of 40 would go below zero; the expected result is exactly 0, the
        // game-over panel, a held time scale and 0 saved.
        Play("drive 0 -20 40", "hit Truck0(Clone) StartPoint");
        Assert.Equal(0, MyGameManager.playerMoney);
        Assert.True(Shown("GameOverPanel"));
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal(0, GameSaver.LoadPlayerMoney());

        // The shop button on the game-over panel replaces that panel with the shop panel.
        Play("tap ButtonShop");
        Assert.True(Shown("ShopPanel") && !Shown("GameOverPanel"));
    }

    [Fact]
    public void PauseSavesMutesAndSlowsAndResumeUndoesIt()
    {
        Level();
        // Pausing after driving to x 10 and z -30 stores the truck position, so X reads back as
        // 10. It also hides the steering wheel and mutes the music, the sound prefab and the
        // truck.
        Play("drive 10 -30 5", "tap ButtonPause");
        Assert.True(Shown("PausePanel") && Shown("PanelPFree") && !Shown("PanelPMission"));
        Assert.False(Shown("SteeringWheel"));
        Assert.True(new[] { "Music", "RCCSoundsPrefab", "Truck0(Clone)" }.All(n => Find(n).GetComponent<AudioSource>().mute));
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal(10f, PlayerPrefs.GetFloat("pPositionX"));
        // Play reports a tap on an unreachable button as text instead of failing, so the absent
        // cancel button is checked through its output.
        Assert.Contains("No button for ButtonPCancel", Play("tap ButtonPCancel"));

        Play("tap ButtonPResume");
        Assert.False(Shown("PausePanel"));
        Assert.True(Shown("SteeringWheel"));
        Assert.False(Find("Music").GetComponent<AudioSource>().mute);
        Assert.Equal(1f, Time.timeScale);

        // The base button puts the truck back at the start point and closes the pause panel. The
        // stored Z still reads -30, although the truck had been driven to 50.
        Play("drive 50 50 5", "tap ButtonPause", "tap ButtonBase");
        // Positions are compared as Vector3.ToString text, which rounds each component and so
        // ignores tiny float differences.
        Assert.Equal(Find("StartPoint").transform.position.ToString(), Find("Truck0(Clone)").transform.position.ToString());
        Assert.False(Shown("PausePanel"));
        Assert.Equal(-30f, PlayerPrefs.GetFloat("pPositionZ"));
    }

    [Fact]
    public void TheMapHidesTheHudAndItsXClosesIt()
    {
        Level();
        // After the short wait the HUD group has alpha 0, and the show command must no longer list
        // Money.
        Play("tap ButtonMap", "wait 0.1");
        Assert.Equal(0, The<CanvasGroup>().alpha);
        Assert.DoesNotContain("Money", Play("show"));
        Assert.True(Shown("MapCamera"));
        Assert.Equal(1035, Find("MapCamera").GetComponent<Camera>().orthographicSize);
        Assert.Equal(new Vector3(990, 50, 990).ToString(), Find("MapCamera").transform.position.ToString());

        // Closing the map with the X restores the HUD, hides the map canvas and sets the time
        // scale back to 1.
        Play("tap ButtonMapX");
        Assert.Equal(1, The<CanvasGroup>().alpha);
        Assert.False(Shown("MapCanvas"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheShopPointAsksOnlyAfterTwoAndAHalfSeconds()
    {
        Level();
        // A connector entering before 2.5 seconds of play must not open the panel; after the wait,
        // the truck entering opens it and holds time.
        Play("enter CarShop0 Connector");
        Assert.False(Shown("CarShopPanel"));
        Play("wait 2.5", "enter CarShop0 Truck0(Clone)");
        Assert.True(Shown("CarShopPanel"));
        Assert.Equal(0.001f, Time.timeScale);

        Play("tap ButtonCSNo");
        Assert.False(Shown("CarShopPanel"));
        Assert.Equal(1f, Time.timeScale);

        // A later connector entry opens the panel again. Yes saves the truck position, so Z reads
        // -25, and one second later the car shop scene is loaded.
        Play("drive -40 -25 5", "enter CarShop0 Connector", "tap ButtonCSYes", "wait 1");
        Assert.Equal("CarShopScene", Engine.SceneName);
        Assert.Equal(-25f, PlayerPrefs.GetFloat("pPositionZ"));
    }

    [Fact]
    public void TheCameraButtonCyclesAndTheCarCameraFollowsTheTruck()
    {
        Level();
        CameraManager cameras = The<CameraManager>();
        Play("drive 0 10 5");
        Assert.Equal(new Vector3(0, 5, -0.27f).ToString(), Find("Main Camera").transform.position.ToString());

        // After each tap the test reads which of the car, orbit and smooth-follow cameras is
        // enabled, as a digit string. From the start, the expected cycle is smooth-follow, then
        // orbit, then the car camera.
        var enabled = new[] { 0, 1, 2 }.Select(i =>
        {
            Play("tap ChangeCamera");
            return new Behaviour[] { cameras.rccCarCamera, cameras.rccCameraOrbit, cameras.smoothFollowCamera }.Select(c => c.enabled ? 1 : 0);
        }).Select(e => string.Concat(e)).ToArray();
        Assert.Equal(new[] { "001", "010", "100" }, enabled);

        // FixCameraDistance toggles. The first call sets the far values 18, 8.3 and -2, and the
        // second restores 10.27, 5 and 0, with the orbit distance matching the car distance each
        // time.
        cameras.FixCameraDistance();
        Assert.Equal(new[] { 18f, 8.3f, -2f, 18f }, new[] { cameras.rccCarCamera.distance, cameras.rccCarCamera.height, cameras.rccCarCamera.heightOffset, cameras.rccCameraOrbit.distance });
        cameras.FixCameraDistance();
        Assert.Equal(new[] { 10.27f, 5f, 0f, 10.27f }, new[] { cameras.rccCarCamera.distance, cameras.rccCarCamera.height, cameras.rccCarCamera.heightOffset, cameras.rccCameraOrbit.distance });
    }

    [Fact]
    public void TrafficSpawnsNearTheCameraAndSwitchesOffWhenFar()
    {
        Level();
        // Near the start, no traffic appears within 1.1 seconds.
        Play("wait 1.1");
        Assert.Empty(GameObject.FindGameObjectsWithTag("CarAI"));

        // At x 600 and z -50 two cars spawn, heading to waypoints 1 and 3, and the first lies
        // within one unit of (600, 1, 0).
        Play("drive 600 -50 5", "wait 1.1");
        GameObject[] cars = GameObject.FindGameObjectsWithTag("CarAI");
        Assert.Equal(2, cars.Length);
        Assert.Equal(new[] { 1, 3 }, cars.Select(c => c.GetComponent<CarAIScript>().cWP));
        Assert.True(Vector3.Distance(new Vector3(600, 1, 0), cars[0].transform.position) < 1);
        Play("wait 2");
        // FindObjectsOfType skips inactive objects, so after two seconds no spawner is active
        // while both cars remain.
        Assert.Empty(Object.FindObjectsOfType<CarSpawnerScript>());
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("CarAI").Length);

        // Driving away removes the cars, and coming back spawns two again.
        Play("drive 0 -30 5", "wait 1.1");
        Assert.Empty(GameObject.FindGameObjectsWithTag("CarAI"));
        Play("drive 600 -50 5", "wait 1.1");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("CarAI").Length);
    }

    [Fact]
    public void AnAICarDrivesTheCircuitBothWaysAndStopsAfterABump()
    {
        Level();
        Play("drive 600 -50 5", "wait 1.1");
        CarAIScript car = The<CarAIScript>();
        // A minute of driving should bring the car round the circuit to waypoint 0 or 1.
        Play("wait 60");
        Assert.True(car.cWP == 0 || car.cWP == 1, "it came round to the first waypoints: " + car.cWP);

        // With moveForwardAI off the car runs backward, so from waypoint 0 its target wraps to 3.
        car.moveForwardAI = false;
        car.cWP = 0;
        car.transform.position = Find("Waypoint 000").transform.position;
        Play("wait 0.1");
        Assert.Equal(3, car.cWP);

        // A bump from the truck stops the car: it is still unmoved after 9 seconds and moving
        // again by 20.
        Play("hit CarAI0(Clone) Truck0(Clone)");
        Vector3 stopped = car.transform.position;
        Play("wait 9");
        Assert.Equal(stopped.ToString(), car.transform.position.ToString());
        Play("wait 11");
        Assert.NotEqual(stopped.ToString(), car.transform.position.ToString());

        // After a second bump, the car is despawned by driving away and respawned on return. The
        // same car object then moves within a second, so a respawn does not keep the stop.
        Play("hit CarAI0(Clone) Truck0(Clone)", "drive 0 -30 5", "wait 1.1", "drive 600 -50 5", "wait 1.1");
        stopped = car.transform.position;
        Play("wait 1");
        Assert.NotEqual(stopped.ToString(), car.transform.position.ToString());

        // FixRotation keeps a small tilt such as z 358, which is 2 degrees, but resets z 20 to 0.
        // Precision 1 compares the angles to one decimal place.
        car.transform.rotation = Quaternion.Euler(0, 90, 358);
        car.FixRotation();
        Assert.Equal(358f, car.transform.rotation.eulerAngles.z, 1);
        car.transform.rotation = Quaternion.Euler(0, 90, 20);
        car.FixRotation();
        Assert.Equal(0f, car.transform.rotation.eulerAngles.z, 1);
    }

    [Fact]
    public void TheHudShowsSpeedMoneyAndFlashesGainsAndLosses()
    {
        Level();
        // A hit at speed 10 charges 10, leaving 990, while the speed readout shows 13. The loss
        // shows in red, and the money sound is printed.
        string printed = Play("drive 0 0 10", "hit Truck0(Clone) StartPoint");
        Assert.Equal("13", Text("Speed"));
        Assert.Equal("990", Text("Money"));
        Assert.Equal("-$t10", Text("AddMoney"));
        Assert.Equal(Color.red, Find("AddMoney").GetComponent<Text>().color);
        Assert.Contains("Sound: money", printed);
        // The loss text is hidden within one second.
        Play("wait 1");
        Assert.False(Find("AddMoney").GetComponent<Text>().enabled);

        // A gain flashes with no red and lasts longer: it is still shown at 1.5 seconds and gone
        // by 2.1.
        MyGameManager.AddMoney(25);
        Assert.Equal("+$t25", Text("AddMoney"));
        Assert.Equal(0f, Find("AddMoney").GetComponent<Text>().color.r);
        Play("wait 1.5");
        Assert.True(Find("AddMoney").GetComponent<Text>().enabled);
        Play("wait 0.6");
        Assert.False(Find("AddMoney").GetComponent<Text>().enabled);
    }
}
