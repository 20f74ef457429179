// Stand-in for the Unity engine (UnityEngine.dll), a host program that no registry here serves.
// It holds only the members that the scripts in src/ call, plus Engine: the engine's own part that
// they rely on (messages, coroutines, time, keys, scene requests), which the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, Engine.Methods);
            Engine.StartCoroutine(this, methodName, (IEnumerator)method.Invoke(this, null));
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutine(this, methodName);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            // Only sets the flag: unlike Unity, it sends no OnEnable or OnDisable, and an object
            // first activated after its scene loaded never gets Start.
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // Unlike Unity, which calls Awake on a script added to an active object, this sends no
            // message to the new component.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // The name is copied once, whereas in Unity a component's name reads and writes its
            // GameObject's name, so a later rename shows on both.
            component.name = name;
            components.Add(component);
            return component;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public void SetParent(Transform parent)
        {
            // Only adds to the parent's child list: unlike Unity, the child is not taken from a
            // former parent, keeps no link to the new one and does not move with it.
            parent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 forward = worldPosition - position;
            if (forward != Vector3.zero)
            {
                rotation = Quaternion.LookRotation(forward, Vector3.up);
            }
        }

        public override string ToString()
        {
            return position == Vector3.zero && rotation == Quaternion.identity ? ""
                : "at " + position + " turned " + rotation.eulerAngles;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public override string ToString()
        {
            return GetType().Name + " enabled=" + enabled;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; set; }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }

        public override string ToString()
        {
            return "Rigidbody constraints=" + constraints;
        }
    }

    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public override string ToString()
        {
            return "Animator" + string.Concat(bools.Select(b => " " + b.Key + "=" + b.Value));
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();

        public override string ToString()
        {
            return "Renderer texture=" + material.mainTexture?.name;
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;

        public override string ToString()
        {
            return "Light intensity=" + intensity.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class SplatPrototype
    {
        public Texture2D texture { get; set; }
    }

    public class TerrainData : Object
    {
        public SplatPrototype[] splatPrototypes { get; set; } = new SplatPrototype[0];
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData { get; set; }

        public override string ToString()
        {
            return "Terrain layers=" + string.Join(",", terrainData.splatPrototypes.Select(s => s.texture.name));
        }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live in memory in Engine.Prefs and Engine.Reset clears them, where Unity
        /// keeps them from one run to the next.
        /// </summary>
        public static int GetInt(string key)
        {
            object value;
            return Engine.Prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Engine.Prefs[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return Engine.Prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            Engine.Prefs[key] = value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.KeysDown.Contains(key);
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Engine.LevelRequest = index;
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log(message == null ? "Null" : message.ToString());
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    /// <summary>
    /// The engine's part that the scripts rely on: it calls their message methods by reflection,
    /// runs those that return IEnumerator as coroutines, counts scaled game time, holds a pressed
    /// key for one step and keeps a script's scene load or quit request for its host.
    /// </summary>
    public static class Engine
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double until;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static double time;

        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly SortedDictionary<string, object> Prefs = new SortedDictionary<string, object>();
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static Action<string> Log = Console.WriteLine;
        public static int? LevelRequest;
        public static bool QuitRequested;

        /// <summary>Forgets everything, saved preferences and time scale too, as a new install.</summary>
        public static void Reset()
        {
            Prefs.Clear();
            pressed.Clear();
            Time.timeScale = 1f;
            QuitRequested = false;
            Load(new GameObject[0]);
        }

        /// <summary>Puts the scene's objects in place of the ones before and calls Start on them.</summary>
        public static void Load(IEnumerable<GameObject> scene)
        {
            Objects.Clear();
            routines.Clear();
            LevelRequest = null;
            Objects.AddRange(scene);
            foreach (GameObject gameObject in Objects.Where(o => o.activeSelf).ToList())
            {
                // Unity calls Awake and OnEnable before Start and gives Start only to enabled
                // scripts; this sends Start alone, to every script of an active object.
                Send(gameObject, "Start");
            }
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// One frame: the pressed keys go down, physics runs, then Update on every script of an
        /// active object, then the coroutines whose wait is over.
        /// </summary>
        public static void Step(float seconds, Action physics)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            KeysDown.UnionWith(pressed);
            pressed.Clear();
            physics();
            foreach (GameObject gameObject in Objects.Where(o => o.activeSelf).ToList())
            {
                // Update also reaches scripts whose enabled is false, unlike Unity, which skips
                // disabled behaviours.
                Send(gameObject, "Update");
            }
            // Game time adds up float steps, so a wait is over within a millionth of a second.
            foreach (Routine routine in routines.Where(r => r.until <= time + 1e-6).ToList())
            {
                if (routines.Contains(routine))
                {
                    Resume(routine);
                }
            }
            KeysDown.Clear();
        }

        /// <summary>
        /// Calls the method of that name on each script of the object, with the argument where it
        /// takes one, and runs it as a coroutine where it returns IEnumerator. False when no
        /// script has it.
        /// </summary>
        public static bool Send(GameObject target, string message, object argument = null)
        {
            bool found = false;
            foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            {
                MethodInfo method = script.GetType().GetMethod(message, Methods);
                if (method == null)
                {
                    continue;
                }
                found = true;
                try
                {
                    object result = method.Invoke(script, method.GetParameters().Length == 1 ? new[] { argument } : null);
                    if (result is IEnumerator)
                    {
                        StartCoroutine(script, message, (IEnumerator)result);
                    }
                }
                catch (TargetInvocationException e)
                {
                    Report(e.InnerException);
                }
            }
            return found;
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }

        static void Resume(Routine routine)
        {
            try
            {
                if (routine.body.MoveNext())
                {
                    WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                    routine.until = time + (wait == null ? 0 : wait.seconds);
                    return;
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
            routines.Remove(routine);
        }

        static void Report(Exception e)
        {
            Log(e.GetType().Name + ": " + e.Message);
        }
    }
}
