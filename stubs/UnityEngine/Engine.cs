// Stand-in for the Unity player loop: the scene's root objects, the MonoBehaviour lifecycle
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), Destroy at the
// end of the frame, level loading by name, and EngineHost, the small API by which a host program
// or a test steps frames in virtual time and finds objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Drives the stand-in engine for a host program or a test.</summary>
    public static class EngineHost
    {
        /// <summary>Virtual seconds a frame lasts (Time.deltaTime at timeScale 1).</summary>
        public static float FrameStep = 1f / 30f;

        /// <summary>Overrides Application.dataPath (else env SANGUO_DATA_PATH, else the repo's src/Assets).</summary>
        public static string DataPath;

        /// <summary>Overrides Application.persistentDataPath (else env SANGUO_PERSISTENT_PATH, else a folder under the system temp).</summary>
        public static string PersistentDataPath;

        /// <summary>Print Debug.Log* lines to the console.</summary>
        public static bool PrintLog = true;

        /// <summary>What a level holds: a builder per level name, run when Application.LoadLevel* loads
        /// that name (no scene files exist; a level without a builder is empty).</summary>
        public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();

        /// <summary>A blank placeholder at the scene's root, for a level builder: the art a level holds
        /// is not in this repo, as prefabs are not (see Resources.Load).</summary>
        public static GameObject Placeholder(string name)
        {
            GameObject go = new GameObject(name);
            go.placeholder = true;
            return go;
        }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Runs the given number of frames.</summary>
        public static void Step(int frames = 1)
        {
            Engine.mainThread = System.Threading.Thread.CurrentThread;
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        /// <summary>Runs frames until the given virtual seconds have passed.</summary>
        public static void RunFor(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.CeilToInt(seconds / FrameStep - 0.0001f));
            Step(frames);
        }

        /// <summary>A tap on a scene object (not UI): the left mouse button goes down for one frame and
        /// up the next, and meanwhile a ray from any camera hits the object's collider, as a touch on
        /// it would. Runs those two frames.</summary>
        public static void Tap(GameObject go)
        {
            Physics.tapped = go;
            Input.tapPhase = 1;
            Step();
            Input.tapPhase = 2;
            Step();
            Input.tapPhase = 0;
            Physics.tapped = null;
        }

        /// <summary>The root GameObjects of the scene, in creation order.</summary>
        public static IList<GameObject> Roots { get { return Engine.Roots().Where(g => !g.destroyed).ToList(); } }

        /// <summary>An active object by its full path ("UIRoot/Camera/Anchor/LoginWnd"), or null. Creates nothing.</summary>
        public static GameObject FindByPath(string path)
        {
            return FindByPath(path, false);
        }

        /// <summary>As FindByPath; with makeParts, a part that a placeholder lacks (none of that name,
        /// active or not) is the blank child that the missing prefab holds (Transform.Find), as a tap
        /// on a prefab's button finds it.</summary>
        public static GameObject FindByPath(string path, bool makeParts)
        {
            string[] parts = path.Trim('/').Split('/');
            List<Transform> level = Engine.Roots().Select(g => g.transform).ToList();
            Transform found = null;
            foreach (string part in parts)
            {
                Transform parent = found;
                found = level.FirstOrDefault(t => !t.destroyed && t.name == part && t.gameObject.activeInHierarchy);
                if (found == null && makeParts && parent != null && parent.gameObject.placeholder && !level.Any(t => !t.destroyed && t.name == part))
                    found = parent.Find(part);
                if (found == null) return null;
                level = found.children;
            }
            return found != null ? found.gameObject : null;
        }

        /// <summary>Destroys every object without callbacks and restarts time, caches and settings of a run.</summary>
        public static void Reset()
        {
            Engine.mainThread = System.Threading.Thread.CurrentThread;
            Engine.Reset();
        }
    }

    static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static string pendingLevel;
        static bool pendingAdditive;
        static AsyncOperation pendingOp;
        static readonly List<string> levelNames = new List<string>();

        // The thread that steps the frames: only its log lines reach the log callback (Unity 4's
        // RegisterLogCallback); null until the host first steps or resets.
        internal static System.Threading.Thread mainThread;

        internal static List<GameObject> Roots() { return roots; }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        // All scene objects, depth first in root order.
        internal static List<GameObject> AllSceneObjects(bool activeOnly)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
                list.AddRange(Subtree(root, !activeOnly));
            return list;
        }

        internal static List<GameObject> Subtree(GameObject go, bool includeInactive)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(go, includeInactive, list);
            return list;
        }

        static void Collect(GameObject go, bool includeInactive, List<GameObject> list)
        {
            if (go.destroyed || (!includeInactive && !go.activeSelf)) return;
            list.Add(go);
            foreach (Transform t in go.transform.children.ToArray()) Collect(t.gameObject, includeInactive, list);
        }

        // ---- lifecycle ----

        internal static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed) return;
            if (!mb.awakened)
            {
                mb.awakened = true;
                Messages.CallMagic(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.enabledCalled && !mb.destroyed && mb.go.IsLive)
            {
                mb.enabledCalled = true;
                Messages.CallMagic(mb, "OnEnable");
            }
        }

        // Brings every behaviour under go in line with its active and enabled state.
        internal static void Activate(GameObject go)
        {
            foreach (GameObject g in Subtree(go, true))
            {
                bool live = g.IsLive;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed) continue;
                    if (live) Awaken(mb);
                    else if (mb.enabledCalled) Disable(mb);
                    if (live && !mb.enabledFlag && mb.enabledCalled) Disable(mb);
                    if (!live) Coroutines.Stop(mb, r => true);
                }
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            mb.enabledCalled = false;
            Messages.CallMagic(mb, "OnDisable");
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllSceneObjects(true))
                foreach (Component c in go.components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed && mb.enabledFlag) list.Add(mb);
                }
            return list;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabledFlag && mb.go != null && mb.go.IsLive;
        }

        internal static void Frame()
        {
            Time.Advance(EngineHost.FrameStep);
            // Behaviours made during a Start (an Instantiate there) start in the same frame too.
            List<MonoBehaviour> starting;
            while ((starting = LiveBehaviours().Where(m => !m.started && Runs(m)).ToList()).Count > 0)
            {
                foreach (MonoBehaviour mb in starting)
                {
                    if (mb.started || !Runs(mb)) continue;
                    mb.started = true;
                    object r = Messages.CallMagic(mb, "Start");
                    if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
                }
            }
            List<MonoBehaviour> list = LiveBehaviours().Where(m => m.started).ToList();
            foreach (MonoBehaviour mb in list) if (Runs(mb)) Messages.CallMagic(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in list) if (Runs(mb)) Messages.CallMagic(mb, "Update");
            foreach (GameObject go in AllSceneObjects(true))
                foreach (Component c in go.components.ToArray())
                    if (c is NavMeshAgent && ((NavMeshAgent)c).enabled && !c.destroyed) ((NavMeshAgent)c).Tick(Time.deltaTime);
            Invokes.Run();
            Coroutines.Run(false);
            foreach (MonoBehaviour mb in list) if (Runs(mb)) Messages.CallMagic(mb, "LateUpdate");
            Coroutines.Run(true);
            RunDestroys();
            RunLevelLoad();
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            List<KeyValuePair<Object, float>> due = pendingDestroy.Where(p => p.Value <= Time.time + 0.00001f).ToList();
            foreach (KeyValuePair<Object, float> p in due)
            {
                pendingDestroy.Remove(p);
                if (Object.IsAlive(p.Key)) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                if (go.activeSelfFlag && go.IsLive)
                {
                    go.activeSelfFlag = false;
                    Activate(go);
                }
                foreach (GameObject g in Subtree(go, true))
                    foreach (Component c in g.components.ToArray()) Kill(c);
                foreach (GameObject g in Subtree(go, true)) g.destroyed = true;
                Transform t = go.transform;
                if (t.parent != null) t.parent.children.Remove(t);
                else roots.Remove(go);
            }
            else if (comp != null)
            {
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.enabledCalled) Disable(mb);
                Kill(comp);
                comp.go.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void Kill(Component c)
        {
            if (c.destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Coroutines.Stop(mb, r => true);
                Invokes.Cancel(mb, null);
                if (mb.awakened) Messages.CallMagic(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- levels (a level is only a name: no scene files exist) ----

        internal static int LevelIndex(string name)
        {
            int i = levelNames.IndexOf(name);
            if (i < 0) { levelNames.Add(name); i = levelNames.Count - 1; }
            return i;
        }

        internal static AsyncOperation QueueLevel(string name, bool additive)
        {
            pendingLevel = name;
            pendingAdditive = additive;
            pendingOp = new AsyncOperation();
            return pendingOp;
        }

        static void RunLevelLoad()
        {
            if (pendingLevel == null) return;
            string name = pendingLevel;
            AsyncOperation op = pendingOp;
            bool additive = pendingAdditive;
            pendingLevel = null;
            pendingOp = null;
            if (!additive)
            {
                foreach (GameObject root in roots.ToArray())
                    if (!root.keepOnLoad && !root.destroyed) DestroyNow(root);
                Application.loadedLevel = LevelIndex(name);
            }
            Action build;
            if (EngineHost.Levels.TryGetValue(name, out build)) build();
            op.Finish();
            if (!additive)
            {
                foreach (MonoBehaviour mb in LiveBehaviours())
                    if (Runs(mb)) Messages.CallMagic(mb, "OnLevelWasLoaded", Application.loadedLevel);
            }
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour mb in LiveBehaviours()) Messages.CallMagic(mb, "OnApplicationQuit");
            EngineHost.QuitRequested = true;
        }

        // ---- types by name (AddComponent(string)) ----

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            Type found;
            if (typeCache.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                if (found != null) break;
            }
            if (found != null) typeCache[name] = found;
            return found;
        }

        internal static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject g in Subtree(root, true))
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
            roots.Clear();
            pendingDestroy.Clear();
            pendingLevel = null;
            pendingOp = null;
            levelNames.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            Resources.Clear();
            PlayerPrefs.Unload();
            Application.ResetState();
            Time.Reset();
            Random.Reset();
            EngineHost.QuitRequested = false;
        }
    }
}
