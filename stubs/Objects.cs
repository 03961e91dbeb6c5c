// Stand-in for the Unity engine's objects and components that src/ calls. Not the engine: there is
// no physics and no rendering, so wheel rpm and body velocity are values that the host sets, and
// the speakers and the phone write one line to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        /// <summary>An Object that is null or destroyed tests false.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>A copy of the original's object at the original's pose.</summary>
        public static Object Instantiate(Object original) => Instantiate(original, Owner(original).transform.position, Owner(original).transform.rotation);

        /// <summary>Copies the original's object ("name(Clone)") at the given pose and returns the copy's counterpart of the original.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = Owner(original);
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    var clone = (Component)c.MemberwiseClone();
                    clone.gameObject = copy;
                    clone.started = false;
                    copy.components.Add(clone);
                }
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c)
                c.gameObject.components.Remove(c);
            else
                Engine.objects.Remove((GameObject)obj);
        }

        static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>Find and FindWithTag see only active objects.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.active && o.tag == tag);

        /// <summary>Calls the named method, with value as its one argument if given, on each script of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (active && c && c is MonoBehaviour script)
                    Engine.Call(script, methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Collider collider => gameObject.GetComponent<Collider>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public GUIText guiText => gameObject.GetComponent<GUIText>();
        public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>The engine reaches a script's methods by name (Engine.Call), whether they override these or not.</summary>
    public class MonoBehaviour : Behaviour
    {
        public virtual void Start() { }
        public virtual void Update() { }
        public virtual void OnTriggerEnter(Collider other) { }
        public virtual void OnMouseEnter() { }
        public virtual void OnMouseExit() { }
        public virtual void OnMouseUp() { }
        public virtual void Main() { }
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>There is no hierarchy here, so the local position is the position.</summary>
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public float mass = 1, drag;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
    }

    public class Camera : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        /// <summary>A disabled source plays nothing.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled)
                Console.WriteLine("sound: " + clip.name);
        }
    }

    public class Material
    {
        public Color color;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }

    public class GUITexture : Behaviour
    {
        public Color color;
        /// <summary>The texture's rectangle on the screen, in pixels.</summary>
        public Rect pixelInset;
        public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class iPhoneUtils
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open: " + url);
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
