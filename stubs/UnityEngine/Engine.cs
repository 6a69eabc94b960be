// Stand-in for the Unity engine's player loop, host side: runs frames (Start, Update, coroutines,
// destruction at the end of the frame, scene loads), and keeps the scenes that a host registers.
// Also the engine's scene and loading API: SceneManager, Application, AsyncOperation, Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string name; public float wake; public AsyncOperation op; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Tuple<Object, float>> doomed = new List<Tuple<Object, float>>();
        internal static readonly List<string> sceneNames = new List<string>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pending, activeScene;
        internal static AsyncOperation pendingOp;
        internal static bool loading;
        static int frames;

        public static void Frame()
        {
            foreach (MonoBehaviour b in Behaviours()) if (b && b.awoken && !b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in Behaviours()) if (b && b.started && b.isActiveAndEnabled) b.Call("Update");
            foreach (Routine r in routines.ToList()) if (routines.Contains(r) && !Step(r)) routines.Remove(r);
            foreach (Tuple<Object, float> d in doomed.Where(d => d.Item2 <= Time.time).ToList()) { doomed.Remove(d); Kill(d.Item1); }
            if (pending != null) Load();
            Input.keyDown = KeyCode.None;
            Time.time = ++frames * Time.deltaTime;
        }

        public static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Frame(); }

        // Ends every object, kept ones too, and everything waiting: a host's fresh start.
        public static void Clear()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Kill(g);
            routines.Clear();
            doomed.Clear();
            pending = null;
            Input.mouseDown = false;
            Input.touchCount = 0;
        }

        // Host side: keeps an object out of the scene, as a prefab that only Instantiate copies in.
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in go.Tree()) { g.inScene = false; objects.Remove(g); }
            return go;
        }

        static List<MonoBehaviour> Behaviours() { return objects.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList(); }

        internal static void WakeAll()
        {
            foreach (GameObject g in objects.ToList()) if (g.activeInHierarchy) foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToList()) if (!b.awoken) b.Enable();
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine r = new Routine { owner = owner, body = body, name = name };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy) return false;
            if (Time.time < r.wake || r.op != null && !r.op.isDone) return true;
            try { if (!r.body.MoveNext()) return false; }
            catch (Exception e) { Debug.LogError(e); return false; }
            WaitForSeconds w = r.body.Current as WaitForSeconds;
            r.wake = w == null ? 0 : Time.time + w.seconds;
            r.op = r.body.Current as AsyncOperation;
            return true;
        }

        static void Kill(Object o)
        {
            if (!o) return;
            GameObject g = o as GameObject;
            List<Component> parts = g != null ? g.Tree().SelectMany(x => x.comps).ToList() : new List<Component> { (Component)o };
            foreach (MonoBehaviour b in parts.OfType<MonoBehaviour>())
            {
                if (b.isActiveAndEnabled) b.Disable();
                if (b.awoken) b.Call("OnDestroy");
            }
            foreach (Component c in parts) { c.destroyed = true; c.gameObject.comps.Remove(c); }
            if (g == null) return;
            foreach (GameObject x in g.Tree()) { x.destroyed = x.transform.destroyed = true; objects.Remove(x); }
            g.transform.SetParent(null);
        }

        static void Load()
        {
            string scene = pending;
            pending = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
            loading = true;
            builders[scene]();
            loading = false;
            activeScene = scene;
            Debug.Log("Loaded scene " + scene);
            WakeAll();
            if (pendingOp != null) pendingOp.isDone = true;
            pendingOp = null;
        }
    }

    /// <summary>
    /// Unity's AsyncOperation also reports progress and more; this one has only isDone.
    /// </summary>
    public class AsyncOperation { public bool isDone { get; internal set; } }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(int index)
        {
            // Unity loads over later frames, in the background. Here the scene loads all at once
            // at the end of the Engine.Frame in which this is called, and only then does isDone
            // turn true.
            Engine.pending = Engine.sceneNames[index];
            return Engine.pendingOp = new AsyncOperation();
        }
    }

    public static class Resources
    {
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            // Only objects in the scene and their components are listed, so prefabs kept out by
            // Engine.Prefab are never found, whereas Unity's version also returns loaded prefabs
            // and other assets.
            return Engine.objects.SelectMany(g => g.comps.Cast<Object>().Prepend(g)).Where(type.IsInstanceOfType).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.pending = name; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }

        // Host side: a scene's build index is its place in the order of registration.
        public static void Register(string name, Action build)
        {
            if (!Engine.sceneNames.Contains(name)) Engine.sceneNames.Add(name);
            Engine.builders[name] = build;
        }
    }
}
