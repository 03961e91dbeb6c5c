using UnityEngine;
using Xunit;

// The stand-in's scene, Time and Input are static: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    const float Frame = 0.02f;

    [Fact]
    public void CameraSwitchingCyclesOnlyWhileEnabledAndTheCamContactTurnsItOn()
    {
        Level level = Level.Build();
        var switcher = level["mCams"].GetComponent<ChangCamers>();
        Camera first = level["Camera1"].GetComponent<Camera>(), second = level["Camera2"].GetComponent<Camera>();
        Input.Press("Fire1");
        Engine.Step(Frame);
        Assert.False(switcher.enabled);
        Assert.True(first.enabled && !second.enabled && level["nachcam"].GetComponent<Camera>().enabled);

        level.Contact("camTrigger");
        Assert.True(switcher.enabled);
        Assert.False(level["nachcam"].GetComponent<Camera>().enabled);
        Assert.True(level["Controles"].active && level["arrow"].active && !level["intro"].active);
        Input.Press("Fire1");
        Engine.Step(Frame);
        Assert.True(!first.enabled && second.enabled);
        Input.Press("Fire1");
        Engine.Step(Frame);
        Assert.True(first.enabled && !second.enabled);
        Engine.Step(Frame);
        Assert.True(first.enabled && !second.enabled);
    }

    [Fact]
    public void DelayedTriggerWaitsOneSecondOfScaledTime()
    {
        Collider fire = Level.Build()["fire"].GetComponent<Collider>();
        Engine.Step(0.5f);
        Time.timeScale = 0;
        for (int i = 0; i < 4; i++)
            Engine.Step(0.5f);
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
        Level level = Level.Build();
        Engine.Step(Frame);
        level.Contact("camTrigger");
        Engine.Step(Frame);
        Assert.Equal(1, arrow.bunny);
        for (int way = 1; way <= 12; way++)
        {
            level.Contact("way" + way);
            Assert.Equal(way + 1, arrow.bunny);
            Assert.Equal(way < 12 ? (way + 1).ToString() : "", level.Shown("RoadSegment"));
            Assert.Equal(way < 11 ? (way + 2).ToString() : "", level.Shown("yelway"));
            Assert.Equal(way == 12, level["finish"].active);
        }
        level.Contact("FinishLine");
        Assert.Equal(0, Time.timeScale);
        Assert.False(level["mCams"].GetComponent<ChangCamers>().enabled);
        Assert.False(level["fmycats"].GetComponent<AudioSource>().enabled);
        Assert.False(level["arrow"].active);
        Assert.True(GameObject.Find("levelSuccess(Clone)") && GameObject.Find("bullet(Clone)"));
    }
}
