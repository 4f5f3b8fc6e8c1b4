/*
 * Checks the smaller game parts through their printed traces and objects: ads, sounds, touch areas
 * and a first person body. It also checks small scripts such as spinning markers, the shadow and
 * self-destroying effects. Count counts printed markers, so most asserts fix how often something
 * happens, not just that it happens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : GameTest
{
    /// <summary>
    /// Splitting on the part gives one more piece than it has occurrences, so "ab x ab" split on
    /// "ab" gives 3 pieces and a count of 2.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    [Fact]
    public void AdsAlternateAndTheVideoAnswerReachesTheAdsObject()
    {
        Level();
        string printed = "";
        // Two missions taken and cancelled in a row show one interstitial and one video, as the
        // ads alternate.
        for (int i = 0; i < 2; i++)
        {
            string mission = GameObject.FindGameObjectWithTag("Mission").name;
            printed += Play("enter " + mission + " Connector", "tap ButtonOk", "tap ButtonPause", "tap ButtonPCancel", "tap ButtonFContinue");
        }
        Assert.Equal(1, Count(printed, "ADManager.instl"));
        Assert.Equal(1, Count(printed, "ADManager.videoforUnity Ads"));
        // The printed video answer carries False when no ad was there to show.
        Assert.Contains("False  no ad to show", printed);

        // Pausing, resuming and quitting the app are passed on to the ad manager, and quit also
        // ends the engine.
        printed = Play("app pause", "app resume");
        Assert.Contains("ADManager.onPause", printed);
        Assert.Contains("ADManager.onResume", printed);
        Assert.Contains("ADManager.ondestroy", Play("app quit"));
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void AdViewDemoReadsASuccessAnswer()
    {
        StartGame();
        // The result is sent straight to the Ads object as JSON, and a result of true is expected
        // to print True.
        Engine.UnitySendMessage("Ads", "ADpayResult", "{\"result\":true}");
        string printed = Play("wait 0.1");
        Assert.Contains("True  ", printed);
        Assert.Contains("unity Received callback", printed);
    }

    [Fact]
    public void ButtonsClickAndMusicPlaysAtTheSavedVolume()
    {
        GameSaver.SaveSettings(0, 0, 5);
        Host.Start();
        // The saved music setting of 5 plays the menu theme at volume 0.5, a tenth per step.
        Assert.Contains("Sound: menu theme at volume 0.5", Play("wait 2"));
        Assert.Contains("Sound: click", Play("tap ButtonSettings"));

        Level();
        string printed = Play("wait 2");
        Assert.Contains("Sound: track", printed);
        Assert.Equal(1, Count(printed, "Sound: track"));
        // The level music starts one track within 2 seconds and two more, tracks 1 and 2, in the
        // next 120.
        printed = Play("wait 120");
        Assert.Equal(2, Count(printed, "Sound: track"));
        Assert.Contains("Sound: track 1", printed);
        Assert.Contains("Sound: track 2", printed);

        Assert.Contains("Sound: shop theme at volume 0.5", Play("wait 2.5", "enter CarShop0 Connector", "tap ButtonCSYes", "wait 1"));
    }

    [Fact]
    public void TheTruckBeepsInReverseAndLetsOutItsAirBrakesOncePerTwoSeconds()
    {
        Level();
        // Reversing prints a beep once; further reversing keeps the same sound playing without a
        // new beep, and the sound stops when moving forward.
        Assert.Contains("Sound: beep", Play("drive 0 -40 -5"));
        Assert.DoesNotContain("Sound: beep", Play("drive 0 -45 -5"));
        Assert.True(The<RCCSounds>().GetComponent<AudioSource>().isPlaying);
        // Stopping lets out the air brakes once, and again only after 2 more seconds.
        string printed = Play("drive 0 -45 5", "drive 0 -45 0");
        Assert.False(The<RCCSounds>().GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Count(printed, "Sound: air brakes"));
        Assert.DoesNotContain("air brakes", Play("drive 0 -40 5", "drive 0 -40 0"));
        Assert.Contains("air brakes", Play("wait 2", "drive 0 -45 5", "drive 0 -45 0"));
    }

    [Fact]
    public void ATouchAreaShowsByItsFlagAndSnapsToEachQuarter()
    {
        Level();
        ETCArea area = The<ETCArea>();
        Assert.True(area.GetComponent<Image>().enabled);
        var hidden = new GameObject("Hidden");
        hidden.SetActive(false);
        hidden.AddComponent<Image>();
        hidden.AddComponent<ETCArea>().show = false;
        hidden.SetActive(true);
        Assert.False(hidden.GetComponent<Image>().enabled);

        area.transform.parent = Find("Canvas").transform;
        RectTransform rect = area.rectTransform();
        var quarters = new[] { ETCArea.AreaPreset.TopLeft, ETCArea.AreaPreset.TopRight, ETCArea.AreaPreset.BottomLeft, ETCArea.AreaPreset.BottomRight, ETCArea.AreaPreset.Choose };
        var placed = quarters.Select(q =>
        {
            area.ApplyPreset(q);
            return string.Join(" ", rect.anchorMin.x, rect.anchorMin.y, rect.anchoredPosition.x, rect.anchoredPosition.y, rect.rect.width, rect.rect.height);
        });
        // Each quarter preset anchors to its corner and sits 200 and 150 in from it, half of the
        // 400 by 300 size; Choose keeps the previous placement.
        Assert.Equal(new[] { "0 1 200 -150 400 300", "1 1 -200 -150 400 300", "0 0 200 150 400 300", "1 0 -200 150 400 300", "1 0 -200 150 400 300" }, placed);
        // The canvas transform is its own RectTransform, while a plain object's sound source gives
        // null.
        Assert.Same(Find("Canvas").transform, Find("Canvas").transform.rectTransform());
        Assert.Null(Find("Music").GetComponent<AudioSource>().rectTransform());
    }

    [Fact]
    public void AFirstPersonBodyWalksLooksFallsAndPauses()
    {
        Level();
        var body = new GameObject("Body");
        body.transform.position = new Vector3(0, 5, 0);
        body.AddComponent<FPSController>();
        var axes = new GameObject("Axes");
        ETCSetDirectActionTransform direct = axes.AddComponent<ETCSetDirectActionTransform>();
        direct.axisName2 = "Vertical";
        // Within 2 seconds of full Vertical input, the body drops from height 5 to 0 and moves
        // forward.
        Play("touch Vertical 1", "wait 2");
        Assert.Equal(0, body.transform.position.y);
        Assert.True(body.transform.position.z > 5);
        Assert.Same(axes.transform, ETCInput.directTransforms["Vertical"]);
        // Only the set axis name is registered; no entry is made under an empty name.
        Assert.False(ETCInput.directTransforms.ContainsKey(""));

        The<RCCCarCamera>().enabled = false;
        Play("touch Vertical 0", "touch Mouse Y 1", "wait 4");
        // Four seconds of Mouse Y 1 pitch the camera to 315, that is -45, and eight seconds of -1
        // bring it to 45.
        Assert.Equal(315f, Camera.main.transform.rotation.eulerAngles.x, 1);
        Play("touch Mouse Y -1", "touch Mouse X 1", "wait 8");
        Assert.Equal(45f, Camera.main.transform.rotation.eulerAngles.x, 1);
        Assert.True(body.transform.rotation.eulerAngles.y > 10);

        Play("press PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
    }

    [Fact]
    public void SmallPartsSpinFollowAndRemoveThemselves()
    {
        Level();
        Transform marker = Find("Mission0").GetComponentsInChildren<RotationScript>()[0].transform;
        float before = marker.localRotation.eulerAngles.y;
        Play("wait 0.5");
        // In 0.5 seconds the marker turns 50 degrees, a rate of 100 per second, wrapped at 360.
        Assert.Equal((before + 50) % 360, marker.localRotation.eulerAngles.y, 0);

        Play("drive 20 -20 5");
        Assert.Equal(Find("Truck0(Clone)").transform.position.ToString(), Find("Shadow").transform.position.ToString());
        Assert.Equal(Find("Truck0(Clone)").transform.rotation.eulerAngles.y, Find("Shadow").transform.rotation.eulerAngles.y, 1);

        new GameObject("Smoke").AddComponent<DestroyScript>();
        Assert.True(Shown("Smoke"));
        Play("wait 0.1");
        Assert.False(Shown("Smoke"));

        Assert.Equal(50f, 5f.Remap(0, 10, 0, 100));
        // Here 0 lies one range width below 1..3, so it maps one width of 0..2 below 0: (0 - 1) /
        // (3 - 1) * 2 + 0 = -1.
        Assert.Equal(-1f, 0f.Remap(1, 3, 0, 2));
    }
}
