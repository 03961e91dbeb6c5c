/*
 * Builds a level through the LevelTests helpers, drives the car's control with a speed and a wheel
 * rpm via Drive, and checks gear, wheel torques, body mass, the brake indicator's color, a
 * marker's active flag and finish-time output. Input and MycarControl.moshe are static, so values
 * set in one step carry into the next.
 */
using UnityEngine;
using Xunit;
using static LevelTests;

/// <summary>The rules and branches that the parts of the game rest on.</summary>
public class RuleTests
{
    [Fact]
    public void GearsShiftUpAndDownByFrontWheelRpmAndStayWhenNoRatioFits()
    {
        var car = Level.Build().car.GetComponent<MycarControl>();
        // Cases run in order on one car, so each expected gear depends on the gear the previous
        // case left.
        foreach ((float rpm, int gear) in new[] { (1000f, 1), (5000f, 1), (100f, 1), (300f, 0) })
        {
            Drive(car, 10, rpm);
            Assert.Equal(gear, car.CurrentGear);
        }
    }

    [Fact]
    public void TorqueStopsAboveMaxSpeedJumpBrakesWhileHeldAndTheTouchBrakeOverridesItForOneFrame()
    {
        var car = Level.Build().car.GetComponent<MycarControl>();
        Engine.Step(Frame);
        // moshe is set through the type, so this static value stays set for the rest of the run.
        MycarControl.moshe = 1;
        Drive(car, 20, 500);
        Assert.Equal(0, car.Wheel_FL.motorTorque);
        Assert.Equal(30, car.Wheel_RL.brakeTorque);

        Input.SetAxis("Vertical", 1);
        Input.Press("Jump");
        Drive(car, 10, 500);
        Assert.True(car.Wheel_FL.motorTorque > 0);
        Assert.Equal(100, car.Wheel_FR.brakeTorque);
        Assert.Equal(0, car.Wheel_RR.brakeTorque);
        // Jump is still held and not pressed again, and the front brake stays at 100.
        Drive(car, 10, 500);
        Assert.Equal(100, car.Wheel_FR.brakeTorque);

        // A second press together with a touch at (50, 50) gives 350 brake torque, mass 50 and
        // green.
        Input.Press("Jump");
        Input.touches = new[] { new Touch { position = new Vector2(50, 50) } };
        Drive(car, 10, 500);
        Assert.Equal(350, car.Wheel_FL.brakeTorque);
        Assert.Equal(50, car.rigidbody.mass);
        Assert.Equal(Color.green, car.tormoz.color);

        Input.Release("Jump");
        Input.touches = new[] { new Touch { position = new Vector2(150, 50) } };
        Drive(car, 10, 500);
        Assert.Equal(0, car.Wheel_FL.brakeTorque);
        Assert.Equal(1650, car.rigidbody.mass);
        Assert.Equal(Color.grey, car.tormoz.color);
    }

    [Fact]
    public void StandstillMarkerShowsBelowHalfAKmhAndHidesFromOneWithLastFramesSpeed()
    {
        var car = Level.Build().car.GetComponent<MycarControl>();
        // The expected flag lags the speed by one drive: the second 2 km/h hides the marker, and
        // the second 0.45 shows it.
        foreach ((float kmh, bool shown) in new[] { (0f, true), (2f, true), (2f, false), (0.55f, false), (0.55f, false), (0.45f, false), (0.45f, true), (0.95f, true), (0.95f, true) })
        {
            Drive(car, kmh, 0);
            Assert.Equal(shown, car.size1.active);
        }
    }

    [Fact]
    public void NoCrashAfterTheFinish()
    {
        Level level = Started();
        // Output captures what is printed while the finish and then a rock are touched.
        string output = Output(() => { level.Contact("finish"); level.Contact("rock"); });
        Assert.Equal(1, Count(output, "sound: finish"));
        Assert.Equal(0, Count(output, "sound: crash"));
        Assert.Null(GameObject.Find("levelFail(Clone)"));
        Assert.True(level["timer"].active);
    }
}
