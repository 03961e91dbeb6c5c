using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene, Time and Input are static: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What each part of the game does, played on the example's level.</summary>
public class LevelTests
{
    internal const float Frame = 0.02f;

    /// <summary>The level after its first frame and the "cam" contact: the intro is over.</summary>
    internal static Level Started()
    {
        Level level = Level.Build();
        // One frame starts every script on an active object before the cam contact, as in the
        // example's intro.
        Engine.Step(Frame);
        level.Contact("camTrigger");
        return level;
    }

    /// <summary>What the level printed (sounds, vibration, links, messages) while it played.</summary>
    internal static string Output(Action play)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        play();
        Console.SetOut(console);
        return output.ToString();
    }

    /// <summary>
    /// Lines are compared after Trim, which strips the carriage return left when a Windows line
    /// ending is split on '\n'.
    /// </summary>
    internal static int Count(string output, string line) => output.Split('\n').Count(l => l.Trim() == line);

    /// <summary>One frame with the body's speed and the front wheels' rpm that physics would give.</summary>
    internal static void Drive(MycarControl car, float kmh, float rpm)
    {
        // Converts km/h to m/s: 7.2 / 3.6 = 2 m/s. Only the front wheels get an rpm; the rear ones
        // keep theirs.
        car.rigidbody.velocity = new Vector3(0, 0, kmh / 3.6f);
        car.Wheel_FL.rpm = car.Wheel_FR.rpm = rpm;
        Engine.Step(Frame);
    }

    [Fact]
    public void CarStartsThenSteersDrivesAndSetsTheEnginePitch()
    {
        Level level = Level.Build();
        var car = level.car.GetComponent<MycarControl>();
        // Both are set off their defaults before the first frame, so the asserts below show that
        // frame put them back (moshe 0, timeScale 1).
        MycarControl.moshe = 1;
        Time.timeScale = 0.5f;
        Engine.Step(Frame);
        Assert.False(level["StartHidden"].active);
        Assert.Equal("Iam", level.car.tag);
        Assert.Equal(18, car.maxSpeed);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, MycarControl.moshe);
        Assert.Equal(new Vector3(0, -1, 0.5f), car.rigidbody.centerOfMass);

        Input.acceleration = new Vector3(0.4f, 0, 0);
        MycarControl.moshe = 1;
        Drive(car, 7.2f, 500);
        Assert.Equal(6, car.Wheel_FR.steerAngle, 4);
        // First-gear torque divides 600 by GearRatio[0] from Build: 600 / 4.31 ≈ 139.2.
        Assert.Equal(600 / 4.31f, car.Wheel_FL.motorTorque, 3);
        Assert.Equal(7.2f, car.Speed, 4);
        Assert.Equal(0.02f, car.rigidbody.drag, 4);
        // Pitch for 500 rpm in first gear: 1 + 500 × 4.31 / 3000 ≈ 1.718.
        Assert.Equal(1 + 500 * 4.31f / 3000, car.audio.pitch, 4);
    }

    [Fact]
    public void IntroCameraTurnsSwitchingOffAndTheCamContactBackOnAndFire1CyclesTheCameras()
    {
        Level level = Level.Build();
        var switcher = level["mCams"].GetComponent<ChangCamers>();
        Camera first = level["Camera1"].GetComponent<Camera>(), second = level["Camera2"].GetComponent<Camera>();
        // Fire1 pressed in the very first frame: the switcher is already off, so the cameras stay
        // as built and the intro camera is on.
        Input.Press("Fire1");
        Engine.Step(Frame);
        Assert.False(switcher.enabled);
        Assert.True(first.enabled && !second.enabled && level["nachcam"].GetComponent<Camera>().enabled);

        level.Contact("camTrigger");
        Assert.True(switcher.enabled);
        Assert.False(level["nachcam"].GetComponent<Camera>().enabled);
        Assert.True(level["Controles"].active && level["arrow"].active && !level["intro"].active);
        // Each press counts for one Step only: Engine.Step ends the frame by clearing the pressed
        // set, and ChangCamers reads GetButtonDown, not GetButton.
        Input.Press("Fire1");
        Engine.Step(Frame);
        Assert.True(!first.enabled && second.enabled);
        Input.Press("Fire1");
        Engine.Step(Frame);
        Assert.True(first.enabled && !second.enabled);
    }

    [Fact]
    public void DelayedTriggerWaitsOneSecondOfScaledTime()
    {
        Collider fire = Level.Build()["fire"].GetComponent<Collider>();
        // Time.time goes to 0.5, stays there through the 2 s frame at timeScale 0, then reaches
        // 1.0 and 1.5; the collider turns into a trigger only at 1.5, one second after the first
        // frame's clock.
        Engine.Step(0.5f);
        Time.timeScale = 0;
        Engine.Step(2);
        Assert.False(fire.isTrigger);
        Time.timeScale = 1;
        Engine.Step(0.5f);
        Assert.False(fire.isTrigger);
        Engine.Step(0.5f);
        Assert.True(fire.isTrigger);
    }

    [Fact]
    public void RouteShowsTheNextSegmentAndMarkerPerWaypointAndTheFinishEndsTheLevel()
    {
        Level level = Started();
        Engine.Step(Frame);
        Assert.Equal(1, arrow.stage);
        for (int way = 1; way <= 12; way++)
        {
            level.Contact("way" + way);
            Assert.Equal(way + 1, arrow.stage);
            // After contact n, road segment n + 1 and marker n + 2 are shown, each capped at 12:
            // after way 3 that is "4" and "5"; after way 11 it is "12" and none; after way 12,
            // neither.
            Assert.Equal(way < 12 ? (way + 1).ToString() : "", level.Shown("RoadSegment"));
            Assert.Equal(way < 11 ? (way + 2).ToString() : "", level.Shown("yelway"));
            Assert.Equal(way == 12, level["finish"].active);
        }
        level.Contact("finish");
        Assert.Equal(0, Time.timeScale);
        Assert.False(level["mCams"].GetComponent<ChangCamers>().enabled);
        Assert.False(level["fmycats"].GetComponent<AudioSource>().enabled);
        Assert.False(level["arrow"].active);
        Assert.True(GameObject.Find("levelSuccess(Clone)") && GameObject.Find("bullet(Clone)"));
    }

    [Fact]
    public void CrashIntoSomeFailsTheLevelAndWaypointsPlayTheirSound()
    {
        Level level = Started();
        // The car is put on the rock's position so that the bullet copy's position can be compared
        // with it.
        level.car.transform.position = new Vector3(3, 0, 30);
        string output = Output(() => { level.Contact("way1"); level.Contact("rock"); });
        Assert.Equal(1, Count(output, "sound: way"));
        Assert.Equal(1, Count(output, "sound: crash"));
        Assert.False(level["fmycats"].GetComponent<AudioSource>().enabled);
        Assert.False(level["mCams"].GetComponent<ChangCamers>().enabled);
        Assert.False(level["timer"].active);
        Assert.True(GameObject.Find("levelFail(Clone)"));
        Assert.Equal(level.car.transform.position, GameObject.Find("bullet(Clone)").transform.position);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EverySomeContactPlaysTheHitSoundAndVibrates()
    {
        Level level = Started();
        // Two contacts with the same rock: the hit sound and vibration come each time, the crash
        // only once.
        string output = Output(() => { level.Contact("rock"); level.Contact("rock"); });
        Assert.Equal(2, Count(output, "sound: hit"));
        Assert.Equal(2, Count(output, "vibrate"));
        Assert.Equal(1, Count(output, "sound: crash"));
    }

    [Fact]
    public void DomContactShowsItsObject()
    {
        Level level = Started();
        Assert.False(level["domLights"].active);
        level.Contact("dom");
        Assert.True(level["domLights"].active);
    }

    [Fact]
    public void ArrowAimsAtTheWaypointOfItsStage()
    {
        Level level = Started();
        Transform pointer = level["arrow"].transform;
        Engine.Step(0.2f);
        Quaternion toWay1 = Quaternion.LookRotation(level["way1"].transform.position - pointer.position);
        // From the origin toward (-10, 0, 20) the look rotation turns only about y, so its x and z
        // are 0, and y and w carry the whole rotation.
        Assert.Equal(toWay1.y, pointer.rotation.y, 4);
        Assert.Equal(toWay1.w, pointer.rotation.w, 4);
        level.Contact("way1");
        Engine.Step(0.1f);
        Quaternion toWay2 = Quaternion.LookRotation(level["way2"].transform.position - pointer.position);
        // The test expects the 0.1 s frame to turn the arrow half way from way1 toward way2, where
        // the 0.2 s frame before reached way1 fully.
        Quaternion halfway = Quaternion.Slerp(toWay1, toWay2, 0.5f);
        Assert.Equal(2, level["arrow"].GetComponent<arrow>().CurrentStage);
        Assert.Equal(halfway.y, pointer.rotation.y, 4);
        Assert.Equal(halfway.w, pointer.rotation.w, 4);
        for (int way = 2; way <= 12; way++)
            level.Contact("way" + way);
        Engine.Step(0.2f);
        Quaternion toFinish = Quaternion.LookRotation(level["finish"].transform.position - pointer.position);
        // If the arrow is still at its built position at the origin, the finish lies straight
        // ahead on z. The expected rotation is then identity: trace 3, s = 4, w = 1, x = 0.
        Assert.Equal(toFinish.x, pointer.rotation.x, 4);
        Assert.Equal(toFinish.w, pointer.rotation.w, 4);
    }

    [Fact]
    public void ArrowPointerIsHiddenAtStart()
    {
        Level level = Level.Build();
        // Find sees only active objects, so this checks that the first frame hid or destroyed the
        // pointer.
        Assert.True(GameObject.Find("arrow_pointer"));
        Engine.Step(Frame);
        Assert.Null(GameObject.Find("arrow_pointer"));
    }

    [Fact]
    public void CountdownTurnsRedAtTenSecondsAndFailsTheLevelOnceAtZero()
    {
        Level level = Level.Build();
        var clock = level["timer"].GetComponent<timer>();
        // With twelve seconds and frames of 1 s, two frames leave "Time left :10" and the third
        // turns the text red. The level fails on the twelfth frame, not the eleventh.
        clock.timer1 = 12;
        Engine.Step(1);
        Engine.Step(1);
        Assert.Equal("Time left :10", clock.texture1.text);
        Assert.NotEqual(Color.red, clock.guiText.material.color);
        Engine.Step(1);
        Assert.Equal(Color.red, clock.guiText.material.color);
        for (int second = 3; second < 11; second++)
            Engine.Step(1);
        Assert.Null(GameObject.Find("levelFail(Clone)"));
        Engine.Step(1);
        Assert.True(GameObject.Find("levelFail(Clone)") && GameObject.Find("bullet(Clone)"));
        Assert.False(level["mCams"].GetComponent<ChangCamers>().enabled);
        Assert.False(level["fmycats"].GetComponent<AudioSource>().enabled);
        Assert.Equal(0.5f, clock.timer1);
        // With the fail copy destroyed, one more frame must not make another, so the failure fires
        // only once.
        UnityEngine.Object.Destroy(GameObject.Find("levelFail(Clone)"));
        Engine.Step(1);
        Assert.Null(GameObject.Find("levelFail(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ArrivalAtTheFireShowsTheEndAndStopsTheTruck(bool otherLevelsEnding)
    {
        Level level = Level.Build();
        if (otherLevelsEnding)
        {
            // Destroy takes the component off the car, so only the added konec reacts. It is added
            // before the first frame, so it starts there like the other scripts.
            UnityEngine.Object.Destroy(level.car.GetComponent<konec1>());
            var ending = level.car.AddComponent<konec>();
            ending.CameraView = level["endcam"].GetComponent<Camera>();
            ending.wat = level["wat"];
        }
        Engine.Step(Frame);
        level.Contact("camTrigger");
        Assert.False(level["endcam"].GetComponent<Camera>().enabled);
        Assert.Equal(otherLevelsEnding, level["learn"].active);
        MycarControl.moshe = 1;
        level.Contact("fire");
        Assert.True(level["wat"].active && level["endcam"].GetComponent<Camera>().enabled);
        Assert.False(level.car.GetComponent<AudioSource>().enabled);
        Assert.Equal(0, MycarControl.moshe);
        Assert.False(level["mCams"].active || level["Controles"].active || level.car.active);
        Assert.True(level["learn"].active);
        Assert.Equal(otherLevelsEnding, level["loma"].active);
    }

    [Fact]
    public void BannersRotateEveryTenSecondsOfScaledTime()
    {
        Level level = Level.Build();
        (float seconds, string shown)[] plays = { (5, "1"), (5, "2"), (75, "9"), (4.5f, "9"), (1, "9"), (1, "1") };
        foreach (var play in plays)
        {
            Engine.Step(play.seconds);
            Assert.Equal(play.shown, level.Shown("baner"));
        }
        // At timeScale 0 the 20 s frame adds nothing to Time.time, so the rotation pauses; the 9 s
        // frame after it brings the time to 100.5.
        Time.timeScale = 0;
        Engine.Step(20);
        Assert.Equal("1", level.Shown("baner"));
        Time.timeScale = 1;
        Engine.Step(9);
        Assert.Equal("2", level.Shown("baner"));
    }

    [Fact]
    public void BannerReleaseOpensTheStorePageOfEachEnabledLink()
    {
        Level level = Level.Build();
        // Build already set EnableLink3 on this banner; the second flag makes it open two links,
        // and the last assert checks that nothing else was printed.
        level["baner3"].GetComponent<baners>().EnableLink5 = true;
        string output = Output(() => level["baner3"].SendMessage("OnMouseUp"));
        Assert.Equal(1, Count(output, "open: https://store.example/details?id=example.app3"));
        Assert.Equal(1, Count(output, "open: https://store.example/details?id=example.app5"));
        Assert.Equal(2, output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
    }

    [Fact]
    public void FrameCounterShowsTheAverageRateAndSwitchesOffWithoutItsText()
    {
        Level level = Level.Build();
        foreach (float frame in new[] { 0.25f, 0.125f })
            Engine.Step(frame);
        Assert.Equal("", level["fps"].GetComponent<GUIText>().text);
        Engine.Step(0.125f);
        Assert.Equal("6.67", level["fps"].GetComponent<GUIText>().text);

        level = Level.Build();
        // With the GUIText removed before the first frame, that frame prints the message and
        // leaves the fps script disabled.
        UnityEngine.Object.Destroy(level["fps"].GetComponent<GUIText>());
        Assert.Contains("FramesPerSecond needs a GUIText component!", Output(() => Engine.Step(Frame)));
        Assert.False(level["fps"].GetComponent<fps>().enabled);
    }

    [Fact]
    public void PathMoverTakesEachLegInOnePointFourTimesItsDurationAndLoops()
    {
        Level level = Level.Build();
        Transform cats = level["fmycats"].transform;
        Engine.Step(Frame);
        // The cats are not yet at path1 1.3 s after the first frame, but are there 0.2 s later.
        // Each next leg then takes a 1.5 s frame, and path1 follows path3.
        Engine.Step(1.3f);
        Assert.NotEqual(level["path1"].transform.position, cats.position);
        Engine.Step(0.2f);
        Assert.Equal(level["path1"].transform.position, cats.position);
        foreach (string next in new[] { "path2", "path3", "path1" })
        {
            Engine.Step(1.5f);
            Assert.Equal(level[next].transform.position, cats.position);
        }

        level = Level.Build();
        // An empty waypoint list makes the first frame print a message and disable the script.
        level["fmycats"].GetComponent<waypoints>().Waypoints = new Transform[0];
        Assert.Contains("No waypoints found", Output(() => Engine.Step(Frame)));
        Assert.False(level["fmycats"].GetComponent<waypoints>().enabled);
    }

    [Fact]
    public void WaypointMarkerRemovesItselfAndLeavesItsObject()
    {
        Level level = Level.Build();
        Engine.Step(Frame);
        // The WayPoint component is gone after one frame, yet its object is still found by its
        // tag.
        Assert.Null(level["way1"].GetComponent<WayPoint>());
        Assert.Equal(level["way1"], GameObject.FindWithTag("way1"));
    }
}
