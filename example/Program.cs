// The engine's part: builds one level in code, as its scene would, attaches the scripts of src/ and
// plays the level frame by frame on the stand-in engine of stubs/. The host stands for physics too:
// it turns the wheels' torque into the body's velocity and the wheels' rpm.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Plays one scripted run of the level and prints its state after each stage: fifty intro frames,
// the cam contact, then full throttle, and two seconds of driving before each of the twelve
// waypoint contacts, and last the finish and fire contacts. Play does the host's physics before
// each Engine.Step, so the scripts' Update reads this frame's speed and rpm. Level gives every
// scene object by name to Play and to the final printouts. Contacts call OnTriggerEnter on the car
// directly, so the car never has to reach a trigger's position for it to fire.
const float Frame = 0.02f, WheelRadius = 0.4f;
Level level = Level.Build();
MycarControl control = level.car.GetComponent<MycarControl>();
Play("intro", 50);
level.Contact("camTrigger");
Play("cam", 1);
Input.SetAxis("Vertical", 1);
// Set only after the intro frames: the tests see the first frame leave moshe at 0, so a value set
// before it would not last.
MycarControl.moshe = 1;
for (int way = 1; way <= 12; way++)
{
    // Odd waypoints sit at x = -10 and even ones at x = +10 (see Build), so the tilt leans toward
    // the next one: way 1 gives -0.2, way 2 gives +0.2.
    Input.acceleration = new Vector3(way % 2 == 0 ? 0.2f : -0.2f, 0, 0);
    Play(null, 100);
    level.Contact("way" + way);
    Play("way" + way, 1);
}
level.Contact("finish");
Play("Finish", 1);
// The cast uses Object's implicit bool, which is false for a null Find result; Find sees only
// active objects, and Instantiate names its copy with a "(Clone)" suffix.
Console.WriteLine("level success shown: " + (bool)GameObject.Find("levelSuccess(Clone)"));
level.Contact("fire");
Play("fir", 1);
Console.WriteLine($"end camera on: {level["endcam"].GetComponent<Camera>().enabled}, wat shown: {level["wat"].active}, firetruck shown: {level["firetruck"].active}");

// Frames at a fixed frame time, each after the host's physics step; then one line of what the scripts changed.
void Play(string step, int frames)
{
    for (int i = 0; i < frames; i++)
    {
        Rigidbody body = control.rigidbody;
        WheelCollider[] wheels = { control.Wheel_FL, control.Wheel_FR, control.Wheel_RL, control.Wheel_RR };
        // Net force along the road is each wheel's motor torque minus its brake torque, summed and
        // divided by the radius: wheels summing 400 N·m give 400 / 0.4 = 1000 N.
        float force = wheels.Sum(w => w.motorTorque - w.brakeTorque) / WheelRadius, speed = body.velocity.magnitude;
        // One explicit Euler step of a = F/m - drag·v over the scaled frame time, floored at 0 so
        // braking never drives the car backwards. With 1000 N on 1650 kg, no drag and timeScale 1,
        // speed grows by about 0.0121 m/s per frame; at timeScale 0 it stays put.
        speed = Math.Max(0, speed + (force / body.mass - body.drag * speed) * Frame * Time.timeScale);
        body.velocity = new Vector3(0, 0, speed);
        foreach (WheelCollider wheel in wheels)
            wheel.rpm = speed / (2 * MathF.PI * WheelRadius) * 60;
        // Physics is written before the step so that this frame's Update sees the new velocity and
        // rpm.
        Engine.Step(Frame);
    }
    if (step != null)
        Console.WriteLine($"{step,-7} stage {arrow.stage,2} road {level.Shown("RoadSegment"),-2} marker {level.Shown("yelway"),-2} " +
            $"speed {control.Speed,4:f1} gear {control.CurrentGear} steer {control.Wheel_FL.steerAngle,4:f1} | {level["timer"].GetComponent<GUIText>().text} | " +
            $"banner {level.Shown("baner")} | fps {level["fps"].GetComponent<GUIText>().text} | music {(level["fmycats"].GetComponent<AudioSource>().enabled ? "on" : "off")} | timeScale {Time.timeScale}");
}

/// <summary>One level, built as its scene would be: its objects are reached by name.</summary>
public class Level
{
    /// <summary>
    /// Keyed by name; Make on a name already used replaces the entry, but the earlier object stays
    /// in the engine's scene.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public GameObject this[string name] => objects[name];
    public GameObject car => this["firetruck"];

    /// <summary>The numbers of the objects named prefix + number that are shown.</summary>
    public string Shown(string prefix) => string.Join(",", objects.Where(o => o.Value.active && o.Key.StartsWith(prefix) && char.IsDigit(o.Key[prefix.Length])).Select(o => o.Key.Substring(prefix.Length)));

    /// <summary>The car touches the named object's collider.</summary>
    public void Contact(string name) => car.SendMessage("OnTriggerEnter", this[name].GetComponent<Collider>());

    GameObject Make(string name, string tag = "Untagged", bool active = true) => objects[name] = new GameObject(name) { tag = tag, active = active };

    GameObject MakeTrigger(string name, string tag, Vector3 position)
    {
        GameObject o = Make(name, tag);
        o.AddComponent<BoxCollider>().transform.position = position;
        return o;
    }

    /// <summary>Attaches a script to the object and sets its fields from name and value pairs, as the scene does.</summary>
    static T Attach<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        T script = o.AddComponent<T>();
        // Fields come as name and value pairs, so an odd count throws on the missing value; Set
        // finds only public fields by name, and a wrong name gives null and a
        // NullReferenceException.
        for (int i = 0; i < fields.Length; i += 2)
            Set(script, (string)fields[i], fields[i + 1]);
        return script;
    }

    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>An empty scene with the level in it, not yet started.</summary>
    public static Level Build()
    {
        // GameObject constructors register in the engine's static list, so without this reset a
        // second Build, as in the tests, would leave the previous level's objects within Find's
        // reach and its coroutines running.
        Engine.Reset();
        var level = new Level();
        Camera first = level.Make("Camera1").AddComponent<Camera>(), second = level.Make("Camera2").AddComponent<Camera>();
        second.enabled = false;
        Attach<ChangCamers>(level.Make("mCams"), "cameras", new[] { first, second });
        GameObject controles = level.Make("Controles", active: false), arrowObject = level.Make("arrow", active: false);
        GUITexture tormoz = Attach<GUITexture>(controles, "pixelInset", new Rect(0, 0, 100, 100));
        Attach<arrow>(arrowObject, "myTransform", arrowObject.transform, "rotationSpeed", 5);
        level.Make("arrow_pointer");
        level.Make("hud").AddComponent<konec2>();
        Rigidbody bullet = level.Make("bullet").AddComponent<Rigidbody>();
        Transform levelFail = level.Make("levelFail").transform, levelSuccess = level.Make("levelSuccess").transform;

        GameObject car = level.Make("firetruck");
        car.AddComponent<Rigidbody>().mass = 1650;
        car.AddComponent<AudioSource>();
        // The tests expect the body's centre of mass at COM's local position scaled by this: (0,
        // -0.5, 0.25) × 2 = (0, -1, 0.5).
        car.transform.localScale = new Vector3(2, 2, 2);
        MycarControl control = Attach<MycarControl>(car, "GearRatio", new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f }, "controlsEnabled", true,
            "COM", level.Make("COM").transform, "size1", level.Make("size1"), "StartHiddenObject", level.Make("StartHidden"), "tormoz", tormoz);
        control.COM.localPosition = new Vector3(0, -0.5f, 0.25f);
        foreach (string wheel in new[] { "Wheel_FL", "Wheel_FR", "Wheel_RL", "Wheel_RR" })
            Set(control, wheel, level.Make(wheel).AddComponent<WheelCollider>());
        GameObject finish = level.MakeTrigger("finish", "Finish", new Vector3(0, 0, 260));
        finish.active = false;
        var route = new List<object> { "finish", finish, "levelSuccess", levelSuccess, "bullet", bullet, "startPoint", level.Make("startPoint").transform, "arrowe", arrowObject };
        for (int i = 1; i <= 12; i++)
        {
            // Waypoint i sits at z = 20·i, with x = -10 for odd i and +10 for even: way 1 at (-10,
            // 0, 20), way 12 at (10, 0, 240), short of the finish at z = 260. Its tag is its own
            // name.
            level.MakeTrigger("way" + i, "way" + i, new Vector3(i % 2 == 0 ? 10 : -10, 0, 20 * i)).AddComponent<WayPoint>();
            // Only RoadSegment1 and yelway2 start shown; there is no yelway1, so the markers run
            // from 2 to 12.
            route.AddRange(new object[] { "RoadSegment" + i, level.Make("RoadSegment" + i, active: i == 1) });
            if (i > 1)
                route.AddRange(new object[] { "yelway" + i, level.Make("yelway" + i, active: i == 2) });
        }
        Attach<NextAndNext>(car, route.ToArray());
        Attach<Stalknoupal>(car, "WaySound", Clip("way"), "FinishSound", Clip("finish"), "CollisionSound", Clip("crash"), "bullet", bullet, "levelFail", levelFail);
        Attach<Stalknoupal1>(car, "TriggerSound", Clip("hit"));
        Attach<Stalknoupal2>(car, "ActivatedObject", level.Make("domLights", active: false));
        Attach<nachalo1>(car, "nachcam", level.Make("nachcam").AddComponent<Camera>(), "ShowOnCamTrigger", controles, "HideOnCamTrigger", level.Make("intro"), "ShowAlsoOnCamTrigger", arrowObject);
        Attach<konec1>(car, "konec", level.Make("endcam").AddComponent<Camera>(), "wat", level.Make("wat", active: false), "learn", level.Make("learn"), "loma", level.Make("loma"));

        level.MakeTrigger("camTrigger", "cam", new Vector3(0, 0, 5));
        level.MakeTrigger("rock", "some", new Vector3(3, 0, 30));
        level.MakeTrigger("dom", "dom", new Vector3(-3, 0, 40));
        level.MakeTrigger("fire", "fir", new Vector3(0, 0, 300)).AddComponent<DelayedTriggerEnabler>();
        GameObject clock = level.Make("timer");
        Attach<timer>(clock, "texture1", clock.AddComponent<GUIText>(), "timer1", 90f, "bullet", bullet, "levelFail", levelFail);
        GameObject cats = level.Make("fmycats");
        cats.AddComponent<AudioSource>();
        // Three path points: i = 1 gives (5, 0, 5), i = 2 gives (10, 0, 0), i = 3 gives (15, 0,
        // 5).
        Attach<waypoints>(cats, "myTransform", cats.transform, "rotationSpeed", 5,
            "Waypoints", Enumerable.Range(1, 3).Select(i => level.MakeTrigger("path" + i, "Untagged", new Vector3(5 * i, 0, 5 * (i % 2))).transform).ToArray());
        JsonBaner rotation = level.Make("banners").AddComponent<JsonBaner>();
        for (int i = 1; i <= 9; i++)
        {
            GameObject banner = level.MakeTrigger("baner" + i, "Untagged", new Vector3());
            Set(rotation, "baner" + i, banner);
            Attach<baners>(banner, "EnableLink" + i, true);
        }
        level.Make("fps").AddComponent<GUIText>().gameObject.AddComponent<fps>();
        return level;
    }
}
