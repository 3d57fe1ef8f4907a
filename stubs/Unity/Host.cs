// Host side of the Unity stand-in, not a Unity API: what the Unity player does around the scripts. The start (or a
// test) registers the scene builder, loads the scene and calls Frame() in its loop; keys and pauses come in here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class UnityHost
    {
        /// <summary>Where PlayerPrefs.json and Player.log are kept: $UNITY_DATA, else the user's local data folder.</summary>
        public static string DataFolder = Environment.GetEnvironmentVariable("UNITY_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "spin-wheel");

        /// <summary>Builds scene n: creates its objects and fills their fields, as the scene file does in Unity.</summary>
        public static Action<int> SceneBuilder;
        public static bool QuitRequested;
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int sceneIndex, pendingScene = -1;
        static bool loading;
        static double lastFrame;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static readonly List<(KeyCode key, bool down)> keys = new List<(KeyCode, bool)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public bool always, done;
            public AsyncOperation wait;
            public float resumeAt;
            public int frame;
        }

        /// <summary>Destroys the scene and builds scene n again; active objects then get Awake, OnApplicationPause(false) and OnEnable.</summary>
        public static void LoadScene(int index)
        {
            foreach (var gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            sceneIndex = index;
            pendingScene = -1;
            loading = true;
            SceneBuilder(index);
            loading = false;
            foreach (var root in objects.Where(o => o.transform.parent == null && o.activeSelf).ToList()) Enable(root);
        }

        public static void KeyDown(KeyCode key) => keys.Add((key, true));
        public static void KeyUp(KeyCode key) => keys.Add((key, false));

        /// <summary>The application loses or regains focus: OnApplicationPause on every live script.</summary>
        public static void Pause(bool paused)
        {
            foreach (var script in Scripts()) if (Live(script)) Send(script, "OnApplicationPause", paused);
        }

        /// <summary>One frame: keys, Start, FixedUpdate, Update, coroutines, tweens, then a scene load asked for.</summary>
        public static void Frame()
        {
            double now = clock.Elapsed.TotalSeconds;
            Time.deltaTime = (float)Math.Min(now - lastFrame, 1 / 3.0); // Unity's maximumDeltaTime
            lastFrame = now;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            ReadKeys();
            var scripts = Scripts();
            foreach (var script in scripts) if (!script.started && Live(script)) { script.started = true; Send(script, "Start"); }
            foreach (var script in scripts) if (Live(script)) Send(script, "FixedUpdate");
            foreach (var script in scripts) if (Live(script)) Send(script, "Update");
            foreach (var routine in routines.ToList()) Resume(routine);
            routines.RemoveAll(r => r.done);
            DG.Tweening.DOTween.Update(Time.deltaTime);
            if (pendingScene >= 0) LoadScene(pendingScene);
        }

        // A key pressed and released between two frames still takes one frame down and the next one up.
        static void ReadKeys()
        {
            Input.down.Clear();
            Input.up.Clear();
            int read = 0;
            foreach (var (key, down) in keys)
            {
                if (Input.down.Contains(key) || Input.up.Contains(key)) break;
                (down ? Input.down : Input.up).Add(key);
                if (down) Input.held.Add(key); else Input.held.Remove(key);
                read++;
            }
            keys.RemoveRange(0, read);
        }

        static MonoBehaviour[] Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        static bool Live(MonoBehaviour script) => !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;

        internal static void Enable(GameObject gameObject)
        {
            if (loading) return;
            foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.awoken) { script.awoken = true; Send(script, "Awake"); Send(script, "OnApplicationPause", false); }
                if (script.enabled) Send(script, "OnEnable");
            }
            foreach (var child in gameObject.transform.children.ToList()) if (child.gameObject.activeSelf) Enable(child.gameObject);
        }

        // Calls a script's message method, private ones too; an exception is logged and the frame goes on.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(script, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, bool always)
        {
            if (!always && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var started = new Routine { owner = owner, routine = routine, always = always };
            routines.Add(started);
            Step(started);
            return new Coroutine();
        }

        static void Resume(Routine r)
        {
            if (r.done) return;
            if (r.owner.destroyed || !r.always && !r.owner.gameObject.activeInHierarchy) r.done = true;
            else if (r.frame != Time.frameCount && (r.wait == null || r.wait.isDone) && Time.time >= r.resumeAt) Step(r);
        }

        static void Step(Routine r)
        {
            r.frame = Time.frameCount;
            try { r.done = !r.routine.MoveNext(); }
            catch (Exception e) { r.done = true; Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
            if (r.done) return;
            r.wait = r.routine.Current as AsyncOperation;
            r.resumeAt = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }
}
