// A plain stand-in for the Unity engine, not Unity itself: objects, components, frames and
// coroutines, just enough for the game's scripts to run on the .NET SDK. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name, unlike Unity, which appends "(Clone)".
            GameObject copy = original.Clone();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return SceneManager.activeObjects.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent(typeof(Transform));
            SceneManager.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity, which sends them when activity
        /// changes.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // Unity's serializer leaves public arrays empty, not null.
            foreach (FieldInfo field in type.GetFields().Where(f => f.FieldType.IsArray && f.GetValue(component) == null))
                field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();

        /// <summary>Calls methodName, public or private, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A name that no behaviour defines is silently ignored, unlike Unity's default, which
            // logs an error for a message with no receiver.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.Call(methodName, value);
        }

        public static GameObject Find(string name) => SceneManager.activeObjects.FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => SceneManager.activeObjects.FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.activeObjects.Where(g => g.tag == tag).ToArray();

        internal GameObject Clone()
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
                copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Clone().transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>This object's component first, then those of its active children.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeInHierarchy) found = child.GetComponentInChildren<T>();
            return found;
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var running = new Coroutine(routine);
            if (running.Next()) routines.Add(running);
            return running;
        }

        public void StopCoroutine(Coroutine routine) => routines.Remove(routine);

        internal void Call(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            copy.routines = new List<Coroutine>();
            return copy;
        }
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Moving a transform moves its children with it; turning it does not turn them.</summary>
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                Vector3 shift = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += shift;
            }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    /// <summary>A running coroutine and what it waits for.</summary>
    public sealed class Coroutine
    {
        readonly IEnumerator body;
        Func<bool> waiting;

        internal Coroutine(IEnumerator body) => this.body = body;

        internal bool Due => !waiting();

        /// <summary>Runs to the next yield; false once the routine has ended.</summary>
        internal bool Next()
        {
            if (!body.MoveNext()) return false;
            int frame = Time.frameCount;
            double time = Time.scaled, real = Time.real;
            // Any other yielded value, including a Coroutine, waits a single frame, unlike Unity,
            // where yielding a Coroutine waits until it ends.
            waiting = body.Current switch
            {
                WaitForSeconds wait => () => Time.frameCount == frame || Time.scaled < time + wait.seconds - 1e-6,
                WaitForSecondsRealtime wait => () => Time.frameCount == frame || Time.real < real + wait.seconds - 1e-6,
                _ => () => Time.frameCount == frame,
            };
            return true;
        }
    }

    public static class Time
    {
        internal static double scaled, real;
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float time => (float)scaled;
        public static float realtimeSinceStartup => (float)real;

        internal static void Advance()
        {
            // Every frame is a fixed 1/60 s, unlike Unity, whose frame time varies.
            deltaTime = timeScale / 60f;
            scaled += deltaTime;
            real += 1 / 60.0;
            frameCount++;
        }

        internal static void Reset()
        {
            scaled = real = deltaTime = frameCount = 0;
            timeScale = 1;
        }
    }

    /// <summary>The host's side of the engine: it runs frames and clears the state between runs.</summary>
    public static class Engine
    {
        /// <summary>One frame of 1/60 s: Start, Update, coroutines, then a due scene load.</summary>
        public static void Frame()
        {
            Time.Advance();
            List<MonoBehaviour> behaviours = SceneManager.objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                // Only Start and Update are called by the engine here: Awake, OnEnable,
                // LateUpdate, FixedUpdate and physics messages never come, unlike in Unity.
                // Objects added during a frame wait for the next one.
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // Deactivating an object stops its coroutines.
                if (!behaviour.gameObject.activeInHierarchy) behaviour.routines.Clear();
                foreach (Coroutine routine in behaviour.routines.ToArray())
                    if (routine.Due && !routine.Next()) behaviour.routines.Remove(routine);
            }
            SceneManager.FinishLoad();
        }

        /// <summary>An empty scene, time at zero, and the settings, input and ads as a device starts them.</summary>
        public static void Reset()
        {
            SceneManager.Reset();
            Time.Reset();
            Application.Reset();
            Advertisement.Reset();
            CrossPlatformInputManager.Reset();
            RenderSettings.fogColor = new Color(0.5f, 0.5f, 0.5f);
            RenderSettings.fogDensity = 0.01f;
            QualitySettings.SetQualityLevel(5);
        }
    }
}
