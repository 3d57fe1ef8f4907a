// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the members that src/ and the start call,
// with Unity's behaviour where the game rests on it. The player loop, life cycle and coroutines are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Equals compares references only, so a destroyed object's Equals(null) is false here,
        /// whereas Unity's Equals, like ==, treats a destroyed object as null.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            UnityHost.objects.Add(this);
        }

        /// <summary>
        /// No Awake or OnEnable runs inside this call, whereas Unity runs Awake at once when a
        /// component is added to an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only the change from inactive to active is acted on. Switching an object off calls
            // nothing here, while Unity calls OnDisable on its enabled behaviours.
            if (!was && activeInHierarchy) UnityHost.Enable(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain property: setting it calls neither OnEnable nor OnDisable, as Unity would on a
        /// change.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => UnityHost.StartCoroutine(this, routine, false);

        public void StopCoroutine(IEnumerator routine) => UnityHost.routines.ForEach(r => r.done |= r.routine == routine);

        public void Invoke(string methodName, float time)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) Debug.LogError($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called.");
            else UnityHost.StartCoroutine(this, Delayed(method, time), true);
        }

        IEnumerator Delayed(MethodInfo method, float time)
        {
            yield return new WaitForSeconds(time);
            method.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Quaternion rotation { get; set; }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        // The scripts turn a tilted wheel about its own z axis, where adding Euler angles is exact.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var e = rotation.eulerAngles;
            rotation = Quaternion.Euler(e.x + xAngle, e.y + yAngle, e.z + zAngle);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    /// <summary>Holds Euler angles in degrees (0 to 360) in place of a real quaternion.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

        static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>Plays nothing: it keeps what it would play, and the log says so.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = enabled && clip != null;
            if (isPlaying) Debug.Log($"AudioSource {name} plays {clip.name}");
        }

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None, Return, Space, Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    /// <summary>Kept in PlayerPrefs.json in UnityHost.DataFolder between runs.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath => Path.Combine(UnityHost.DataFolder, "PlayerPrefs.json");

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        static void Save()
        {
            Directory.CreateDirectory(UnityHost.DataFolder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }

        public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
        public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    /// <summary>Writes to Player.log in UnityHost.DataFolder, as Unity's player log, so that the console stays the screen.</summary>
    public static class Debug
    {
        static StreamWriter log;

        public static void Log(object message)
        {
            lock (typeof(Debug))
            {
                if (log == null)
                {
                    Directory.CreateDirectory(UnityHost.DataFolder);
                    log = new StreamWriter(Path.Combine(UnityHost.DataFolder, "Player.log")) { AutoFlush = true };
                }
                log.WriteLine(message);
            }
        }

        /// <summary>
        /// Errors and exceptions go to the same log as Log with nothing to tell them from plain
        /// messages, unlike Unity, which logs them at error level.
        /// </summary>
        public static void LogError(object message) => Log(message);
        public static void LogException(Exception exception) => Log(exception);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static void Quit() => UnityHost.QuitRequested = true;

        public static NetworkReachability internetReachability => NetworkInterface.GetAllNetworkInterfaces().Any(n =>
            n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>Reads public fields by exact name, as Unity's JsonUtility does.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool done;
        public bool isDone => done;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    /// <summary>Named by the scripts; none of its members is called.</summary>
    public static class Random { }
}
