// Stand-in for the Unity engine: only the members that the plug-in calls, each doing what Unity does for it.
// PlayerLoop.RunFrame is the stand-in's own call for one frame of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        private static List<GameObject> all = new List<GameObject> ();
        internal List<MonoBehaviour> components = new List<MonoBehaviour> ();
        public string name;

        public GameObject () {
            all.Add (this);
        }

        /// <summary>
        /// Only Awake runs here, and Start is never called, unlike Unity, which runs Start before
        /// the component's first frame update.
        /// </summary>
        public T AddComponent<T> () where T : MonoBehaviour, new() {
            T component = new T ();
            component.gameObject = this;
            components.Add (component);
            component.Run ("Awake");
            return component;
        }

        public static GameObject Find (string name) {
            return all.Find (go => go.name == name);
        }

        /// <summary>
        /// A method name that no component has is skipped silently here, because Run gives null,
        /// unlike Unity, whose default SendMessage logs a no-receiver error.
        /// </summary>
        public void SendMessage (string methodName, object value) {
            foreach (MonoBehaviour component in components.ToArray ()) {
                component.Run (methodName, value);
            }
        }

        internal static IEnumerable<MonoBehaviour> AllComponents () {
            return all.SelectMany (go => go.components).ToArray ();
        }
    }

    public class MonoBehaviour {
        private class Routine {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
        }
        private static List<Routine> routines = new List<Routine> ();

        public GameObject gameObject { get; internal set; }

        internal object Run (string methodName, params object[] args) {
            MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public void StartCoroutine (string methodName, object value) {
            Routine routine = new Routine { owner = this, name = methodName, steps = (IEnumerator) Run (methodName, value) };
            if (routine.steps.MoveNext ()) {
                routines.Add (routine);
            }
        }

        public void StopCoroutine (string methodName) {
            routines.RemoveAll (r => r.owner == this && r.name == methodName);
        }

        /// <summary>
        /// The body is empty, whereas Unity uses this to keep an object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad (object target) {
        }

        /// <summary>
        /// Each live coroutine moves on one step per frame whatever it yielded, unlike Unity, which
        /// first waits as a yielded WaitForSeconds asks.
        /// </summary>
        internal static void StepCoroutines () {
            foreach (Routine routine in routines.ToArray ()) {
                if (routines.Contains (routine) && !routine.steps.MoveNext ()) {
                    routines.Remove (routine);
                }
            }
        }
    }

    public static class PlayerLoop {
        // Runs one frame: the touches given last this frame only; coroutines step once, then each LateUpdate runs.
        public static void RunFrame (params Touch[] touches) {
            Input.touches = touches;
            MonoBehaviour.StepCoroutines ();
            foreach (MonoBehaviour component in GameObject.AllComponents ()) {
                component.Run ("LateUpdate");
            }
            Input.touches = new Touch[0];
        }
    }

    public static class Debug {
        public static void Log (object message) {
            Console.WriteLine (message);
        }
    }

    /// <summary>
    /// Values live only in this dictionary while the process runs, unlike Unity, which saves
    /// PlayerPrefs to disk.
    /// </summary>
    public static class PlayerPrefs {
        private static Dictionary<string, int> ints = new Dictionary<string, int> ();

        public static int GetInt (string key, int defaultValue) {
            return ints.TryGetValue (key, out int value) ? value : defaultValue;
        }

        public static void SetInt (string key, int value) {
            ints[key] = value;
        }
    }

    public static class Time {
        private static Stopwatch clock = Stopwatch.StartNew ();
        public static float realtimeSinceStartup => (float) clock.Elapsed.TotalSeconds;
    }

    public static class Random {
        private static System.Random random = new System.Random ();

        public static float Range (float min, float max) {
            return min + (float) random.NextDouble () * (max - min);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Vector2 {
        public float x, y;

        public Vector2 (float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Touch {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input {
        internal static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;

        public static Touch GetTouch (int index) {
            return touches[index];
        }
    }

    // Unity's bridge to Java: here it calls the Java-side stand-in whose full C# name is the Java class name.
    public class AndroidJavaObject : IDisposable {
        public void Dispose () {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        private Type type;

        public AndroidJavaClass (string className) {
            type = typeof (AndroidJavaClass).Assembly.GetType (className, true);
        }

        public void CallStatic (string methodName, params object[] args) {
            Call (methodName, args);
        }

        public T CallStatic<T> (string methodName, params object[] args) {
            return (T) Call (methodName, args);
        }

        public T GetStatic<T> (string fieldName) {
            return (T) type.GetField (fieldName).GetValue (null);
        }

        private object Call (string methodName, object[] args) {
            MethodInfo method = type.GetMethod (methodName, args.Select (a => a.GetType ()).ToArray ());
            if (method == null) {
                throw new MissingMethodException (type.FullName, methodName);
            }
            return method.Invoke (null, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
