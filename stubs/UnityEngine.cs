// Stand-in for the Unity engine: objects, components, messages, coroutines on the clock that
// MonoBehaviour.Tick moves on, a 2D body, sound written to the console, and vector and colour maths.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine {

    public class Object { public string name; }

    public class Component : Object {
        public GameObject gameObject;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component {
        static readonly List<(IEnumerator routine, float flWake)> Waiting = new();

        public void StartCoroutine(IEnumerator routine) => Resume(routine);

        static void Resume(IEnumerator routine) {
            // Every yield is cast to WaitForSeconds here, whereas Unity also accepts null and
            // other yield instructions.
            if (routine.MoveNext()) Waiting.Add((routine, Time.time + ((WaitForSeconds)routine.Current).flSeconds));
        }

        /// <summary>
        /// Coroutines move on only when Tick is called with a time step, not each frame as in
        /// Unity. A wait that falls due exactly at the new time counts as due.
        /// </summary>
        public static void Tick(float seconds) {
            Time.time += seconds;
            var due = Waiting.FindAll(w => w.flWake <= Time.time);
            Waiting.RemoveAll(due.Contains);
            foreach (var w in due) Resume(w.routine);
        }
    }

    public class GameObject : Object {
        readonly List<Component> components = new();
        public string tag;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public void SendMessage(string methodName, object value = null) {
            // A component without the named method is skipped silently here, while Unity's default
            // SendMessage logs an error when nothing receives it.
            foreach (Component component in components.ToArray()) Call(component, methodName, value);
        }

        static void Call(Component component, string methodName, object value) {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component {
        public Transform parent;
        public Vector3 eulerAngles;
        public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles.x += xAngle; eulerAngles.y += yAngle; eulerAngles.z += zAngle; }
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public void AddForce(Vector2 force) { velocity.x += force.x; velocity.y += force.y; }
    }

    public class Collision2D { public GameObject gameObject; }

    public class AudioSource : Component {
        public void Play() { System.Console.WriteLine("sound: " + name); }
    }

    public class HeaderAttribute : System.Attribute { public HeaderAttribute(string header) { } }

    public class WaitForSeconds {
        public readonly float flSeconds;
        public WaitForSeconds(float seconds) { flSeconds = seconds; }
    }

    public static class Time { public static float time; }

    public static class Random {
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => System.MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1E-05f ? this * (1f / magnitude) : new Vector2();
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color operator +(Color c, Color d) => new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a);
    }
}
