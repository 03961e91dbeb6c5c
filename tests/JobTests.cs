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
        Engine.Reset();
        var switcher = new GameObject("mCams").AddComponent<ChangCamers>();
        Camera first = new GameObject("Camera1").AddComponent<Camera>(), second = new GameObject("Camera2").AddComponent<Camera>();
        switcher.cameras = new[] { first, second };
        var car = new GameObject("car");
        var intro = car.AddComponent<nachalo1>();
        intro.nachcam = new GameObject("nachcam").AddComponent<Camera>();
        intro.ShowOnCamTrigger = new GameObject("Controles") { active = false };
        intro.HideOnCamTrigger = new GameObject("intro");
        intro.ShowAlsoOnCamTrigger = new GameObject("arrow") { active = false };

        Input.Press("Fire1");
        Engine.Step(Frame);
        Assert.False(switcher.enabled);
        Assert.True(first.enabled && second.enabled);

        car.SendMessage("OnTriggerEnter", new GameObject("camTrigger") { tag = "cam" }.AddComponent<BoxCollider>());
        Assert.True(switcher.enabled);
        Assert.False(intro.nachcam.enabled);
        Assert.True(intro.ShowOnCamTrigger.active && intro.ShowAlsoOnCamTrigger.active && !intro.HideOnCamTrigger.active);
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
        Engine.Reset();
        var fire = new GameObject("fire");
        var collider = fire.AddComponent<BoxCollider>();
        fire.AddComponent<DelayedTriggerEnabler>();
        Time.timeScale = 0;
        for (int i = 0; i < 4; i++)
            Engine.Step(0.5f);
        Assert.False(collider.isTrigger);
        Time.timeScale = 1;
        Engine.Step(0.5f);
        Assert.False(collider.isTrigger);
        Engine.Step(0.5f);
        Assert.True(collider.isTrigger);
    }
}
