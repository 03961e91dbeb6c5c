// Stand-in for the Unity engine's frame loop, clock and input, with the few host calls that the
// example and the tests need: Engine.Reset empties the scene, Engine.Step plays one frame, and the
// Input setters stand for the player's hands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>deltaTime is the frame time times timeScale; time is the sum of deltaTime.</summary>
        public static float deltaTime, time, timeScale = 1;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>(), released = new HashSet<string>(), held = new HashSet<string>();

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => released.Contains(buttonName);

        /// <summary>Host calls: an axis value that holds until changed, and a button pressed or released in the next frame, held in between.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void Press(string buttonName)
        {
            pressed.Add(buttonName);
            held.Add(buttonName);
        }

        public static void Release(string buttonName)
        {
            released.Add(buttonName);
            held.Remove(buttonName);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
            acceleration = new Vector3();
            touches = new Touch[0];
        }
    }

    /// <summary>The host's side: the scene, the frame loop and the coroutines.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
        }

        /// <summary>An empty scene, time at 0 and running, no input.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            Time.deltaTime = Time.time = 0;
            Time.timeScale = 1;
            Input.Reset();
        }

        /// <summary>One frame: Start for each script not yet started, then Update, then the coroutines whose wait is over.</summary>
        public static void Step(float frameTime)
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts)
                if (Runs(script) && !script.started)
                {
                    script.started = true;
                    Call(script, "Start", new object[0]);
                }
            foreach (MonoBehaviour script in scripts)
                if (Runs(script) && script.started)
                    Call(script, "Update", new object[0]);
            foreach (Routine routine in routines.ToArray())
                if (routine.owner && routine.owner.gameObject.active && Time.time >= routine.until)
                    Resume(routine);
            Input.EndFrame();
        }

        static bool Runs(MonoBehaviour script) => script && script.enabled && script.gameObject.active;

        /// <summary>Calls the script's own method of that name, as the engine does, whether it overrides, hides or is plain; an IEnumerator it returns runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour script, string methodName, object[] args)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            for (Type type = script.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                if (method == null)
                    continue;
                if (method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator steps)
                {
                    var routine = new Routine { owner = script, steps = steps };
                    routines.Add(routine);
                    Resume(routine);
                }
                return;
            }
        }

        static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
                routines.Remove(routine);
            else
                routine.until = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }
}
