// Stands in for the Unity engine, which is not rebuilt: the host's side, which the start calls to
// register the scenes built in code, run frames and hold keys, as the engine's player loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Runs a frame loop of 0.02 s scaled by Time.timeScale: it starts new scripts, runs
    /// FixedUpdate and one Rigidbody step each only while timeScale &gt; 0, then Update, due
    /// coroutines, LateUpdate, due destroys and any pending scene load, in that order; loading a
    /// scene removes every object and calls that scene's build action.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static double clock;
        private static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, double until)> coroutines =
            new List<(MonoBehaviour, IEnumerator, double)>();
        private static HashSet<KeyCode> next = new HashSet<KeyCode>();
        private static int frame, laterScene = -1, laterFrame;

        public static bool Quitted { get; internal set; }

        /// <summary>The loaded scene's objects.</summary>
        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Adds a scene in build order; build makes its objects, as scene files are not written.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>What Resources.Load finds; it is kept out of every scene.</summary>
        public static void AddResource(string path, Object asset)
        {
            resources[path] = asset;
            objects.Remove(asset as GameObject);
        }

        /// <summary>Holds the key during the next frame.</summary>
        public static void HoldKey(KeyCode key) => next.Add(key);

        /// <summary>One frame of 1/50 s of game time, scaled by Time.timeScale.</summary>
        public static void Frame()
        {
            frame++;
            (held, next) = (next, new HashSet<KeyCode>());
            Time.deltaTime = 0.02f * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> starting;
            while ((starting = Live().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (var script in starting)
                {
                    script.started = true;
                    script.Method("Start")?.Invoke(script, null);
                }
            }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b).ToList())
                {
                    body.Step(Time.deltaTime);
                }
            }
            Each("Update");
            foreach (var c in coroutines.ToList())
            {
                // Only a destroyed owner drops a coroutine here, so one whose object was
                // deactivated keeps resuming, unlike Unity, which stops a GameObject's coroutines
                // when it is deactivated.
                if (!c.owner || clock >= c.until)
                {
                    coroutines.Remove(c);
                    if (c.owner)
                    {
                        Resume(c.owner, c.routine);
                    }
                }
            }
            Each("LateUpdate");
            foreach (var d in destroys.Where(d => clock >= d.at).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            if (laterScene >= 0 && frame >= laterFrame)
            {
                Load(laterScene);
            }
        }

        /// <summary>The editor's scene view: OnDrawGizmos on each active script.</summary>
        public static void DrawGizmos()
        {
            foreach (var script in Live())
            {
                script.Method("OnDrawGizmos")?.Invoke(script, null);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, clock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static void LoadLater(int index)
        {
            laterScene = index;
            laterFrame = frame + 1;
        }

        /// <summary>Destroys the last scene's objects and builds the scene.</summary>
        internal static void Load(int index)
        {
            objects.ToList().ForEach(Remove);
            laterScene = -1;
            Application.loadedLevel = index;
            scenes[index].build();
        }

        private static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject o)
            {
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
        }

        private static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        private static void Each(string method)
        {
            foreach (var script in Live())
            {
                if (script.started && script && script.enabled && script.gameObject.activeInHierarchy)
                {
                    script.Method(method)?.Invoke(script, null);
                }
            }
        }
    }
}
