// Stand-in for Unity's scripting runtime: magic methods and SendMessage found by reflection
// (private ones too), coroutines (Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// nested IEnumerator, WWW, AsyncOperation) and Invoke / InvokeRepeating.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int yieldFrame;
        internal float resumeAt;
        internal bool done;
        internal Coroutine() { }
    }

    static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.go == null || !owner.go.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            c.stack.Push(routine);
            running.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.wait = null;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    c.done = true;
                    Debug.LogException(e);
                    break;
                }
                if (c.done) break;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                Coroutine sub = y as Coroutine;
                if (sub != null && sub.done) continue;
                c.wait = y;
                c.yieldFrame = Time.frameCount;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) c.resumeAt = Time.time + ws.seconds;
                return;
            }
            running.Remove(c);
            // Whoever waits on this coroutine goes on at once.
            foreach (Coroutine w in running.ToArray())
                if (ReferenceEquals(w.wait, c) && !w.done) Advance(w);
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (Time.frameCount <= c.yieldFrame) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt - 0.00001f;
            return true;
        }

        internal static void Run(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done || !running.Contains(c)) continue;
                if (!Ready(c, endOfFrame)) continue;
                Advance(c);
            }
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (!ReferenceEquals(c.owner, owner) || !which(c)) continue;
                c.done = true;
                running.Remove(c);
            }
        }

        internal static void Clear() { running.Clear(); }
    }

    static class Invokes
    {
        class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
            public float repeat;
        }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float delay, float repeat)
        {
            entries.Add(new Entry { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            entries.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return entries.Any(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static void Run()
        {
            foreach (Entry e in entries.ToArray())
            {
                if (!entries.Contains(e) || e.at > Time.time + 0.00001f) continue;
                if (e.repeat >= 0f) e.at += Mathf.Max(e.repeat, EngineHost.FrameStep);
                else entries.Remove(e);
                if (e.owner.destroyed) { entries.Remove(e); continue; }
                object r = Messages.Call(e.owner, e.method, null);
                if (r is IEnumerator && e.owner.go.IsLive) e.owner.StartCoroutine((IEnumerator)r);
            }
        }

        internal static void Clear() { entries.Clear(); }
    }

    static class Messages
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> cache =
            new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

        static MethodInfo[] Candidates(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo[] found;
            if (cache.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) list.Add(m);
                if (list.Count > 0) break;
            }
            found = list.ToArray();
            cache[key] = found;
            return found;
        }

        // The overload that takes the value, else the one without a parameter, else any.
        static MethodInfo Pick(Type type, string name, object value)
        {
            MethodInfo[] ms = Candidates(type, name);
            if (value != null)
            {
                foreach (MethodInfo m in ms)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value)) return m;
                }
            }
            foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) return m;
            return ms.Length > 0 ? ms[0] : null;
        }

        static object Invoke(MonoBehaviour target, MethodInfo m, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                args = new[] { value != null || !pt.IsValueType ? value : Activator.CreateInstance(pt) };
            }
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException)
            {
                Debug.LogError("Failed to call function " + m.Name + " of class " + target.GetType().Name);
            }
            return null;
        }

        // A magic method (Awake, Start, Update, OnLevelWasLoaded ...): called when the behaviour has it.
        internal static object CallMagic(MonoBehaviour mb, string name, object value = null)
        {
            MethodInfo m = Pick(mb.GetType(), name, value);
            return m == null ? null : Invoke(mb, m, value);
        }

        // Invoke / StartCoroutine(string): the named method, with or without its argument.
        internal static object Call(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = Pick(mb.GetType(), name, value);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return Invoke(mb, m, value);
        }

        // SendMessage: the method on every MonoBehaviour of an active object. True when one had it.
        internal static bool Send(GameObject go, string name, object value)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                MethodInfo m = Pick(mb.GetType(), name, value);
                if (m == null) continue;
                any = true;
                object r = Invoke(mb, m, value);
                if (r is IEnumerator && go.IsLive) mb.StartCoroutine((IEnumerator)r);
            }
            return any;
        }
    }

    // Blank stand-ins for the prefabs that are not in this repo (see Resources.Load).
    static class Placeholders
    {
        const int MaxFillDepth = 4;
        // The size of a numbered set of children ("Spot0", "Spot1", ...) in a missing prefab: the
        // largest set the game reads by index (the sixteen tab buttons of the ranking window), so a
        // caller that counts a set until a name is missing ends.
        const int NumberedCount = 16;

        static readonly char[] Digits = "0123456789".ToCharArray();

        internal static bool Holds(GameObject parent, string childName)
        {
            string prefix = childName.TrimEnd(Digits);
            return prefix.Length == childName.Length || parent.transform.children.Count(
                c => c.name.Length > prefix.Length && c.name.TrimEnd(Digits) == prefix) < NumberedCount;
        }

        internal static GameObject AddChild(GameObject parent, string name)
        {
            GameObject child = new GameObject(name, false);
            child.placeholder = true;
            child.fillDepth = parent.fillDepth;
            child.transform.AttachTo(parent.transform);
            Button(child);
            CopyScanned(child);
            return child;
        }

        // A blank part is touchable as a prefab's buttons are: a collider, so a window that wires
        // the colliders it holds wires it.
        internal static void Button(GameObject go)
        {
            go.AddComponent(typeof(BoxCollider));
        }

        internal static Component AddMissing(GameObject go, Type type)
        {
            if (type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return null;
            // A window's part holds its own window behaviour and no other window's: code that asks
            // which window a part belongs to (GetComponent<OtherWnd>() != null) gets null there.
            if (IsWindowBehaviour(type) && go.components.Any(c => !c.destroyed && c.GetType() != type && IsWindowBehaviour(c.GetType()))) return null;
            if (type.IsAbstract)
            {
                if (type == typeof(Renderer)) type = typeof(MeshRenderer);
                else if (type == typeof(Collider)) type = typeof(BoxCollider);
                else if (type == typeof(Collider2D)) type = typeof(BoxCollider2D);
                else return null;
            }
            return go.AddComponent(type);
        }

        // A window's behaviour, by the game's naming of them (LeagueCityWnd's UI_LeagueCityWnd,
        // GuildWarMainWnd's GuildWarMainWndComponent, ...).
        static bool IsWindowBehaviour(Type type)
        {
            return typeof(MonoBehaviour).IsAssignableFrom(type) && (type.Name.EndsWith("Wnd") || type.Name.EndsWith("WndComponent"));
        }

        // What a missing prefab holds of a type asked for all at once, added to those found: one
        // on a child named after the type when none is found; of a behaviour that only marks a
        // point by an enum (a model's dummy points: head, hands, hit point...), one marking each
        // value that none found marks (but None and the count SIZE), on children named after it.
        internal static void AddMissingSet(GameObject go, Type type, List<Component> found)
        {
            List<FieldInfo> fields = Serialization.SerializedFields(type);
            if (fields.Count == 1 && fields[0].FieldType.IsEnum)
            {
                foreach (object value in Enum.GetValues(fields[0].FieldType))
                {
                    string name = value.ToString();
                    if (name == "None" || name == "SIZE" || found.Any(c => value.Equals(fields[0].GetValue(c)))) continue;
                    Component marker = AddMissing(go.transform.Find(type.Name + "_" + name).gameObject, type);
                    fields[0].SetValue(marker, value);
                    found.Add(marker);
                }
                return;
            }
            Component one = found.Count == 0 ? AddMissing(go.transform.Find(type.Name).gameObject, type) : null;
            if (one != null) found.Add(one);
            if (found.Count > 0 && typeof(Collider).IsAssignableFrom(type)) go.scanned.Add(found[0]);
        }

        // A blank child that a placeholder gives after the game scanned it for all its colliders
        // (its buttons, to hook their clicks) holds such a collider too, with the hooks the game put
        // on the first one the scan found (behaviours with delegate fields: UIEventListener): the
        // missing prefab's buttons were all in that scan.
        // Whether t is inside a placeholder that the game scanned for its colliders.
        internal static bool Scanned(Transform t)
        {
            for (; t != null && t.gameObject.placeholder; t = t.parent)
                if (t.gameObject.scanned.Count > 0) return true;
            return false;
        }

        static void CopyScanned(GameObject child)
        {
            for (Transform p = child.transform.parent; p != null && p.gameObject.placeholder; p = p.parent)
            {
                foreach (Component scannedOne in p.gameObject.scanned.ToArray())
                {
                    if (scannedOne.destroyed || scannedOne.gameObject == child) continue;
                    foreach (Component c in scannedOne.gameObject.components.ToArray())
                    {
                        FieldInfo[] hooks = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)).ToArray();
                        if (c.destroyed || (c != scannedOne && hooks.Length == 0) || child.GetComponents(c.GetType()).Length > 0) continue;
                        Component copy = child.AddComponent(c.GetType());
                        foreach (FieldInfo f in hooks) f.SetValue(copy, f.GetValue(c));
                    }
                }
            }
        }

        // A behaviour's reference to a behaviour of its own code that an object above it holds (the
        // owner it refers back to) points to that one, as in the prefab. One to a behaviour that the
        // loaded level holds (a scene object, which no prefab can hold: the code finds it and sets
        // it) points to the level's.
        static Component Owner(GameObject go, Type type, Component c)
        {
            if (type.Assembly != c.GetType().Assembly) return null;
            for (Transform p = go.transform.parent; p != null; p = p.parent)
                foreach (Component held in p.gameObject.components)
                    if (!held.destroyed && type.IsInstanceOfType(held)) return held;
            foreach (GameObject root in Engine.Roots().ToArray())
                if (root.placeholder && !root.keepOnLoad && !root.destroyed)
                    foreach (GameObject o in Engine.Subtree(root, true))
                        foreach (Component held in o.components)
                            if (!held.destroyed && type.IsInstanceOfType(held)) return held;
            return null;
        }

        // As the prefab's serialized references would be: each reference field left null gets a
        // blank child named after the field (or that child's component of the field's type); an
        // array or list of references gets a numbered set of them ("spriteArr0", "spriteArr1", ...;
        // "moreEmbattleS1_0" of a set whose name ends in a number).
        internal static void FillFields(Component c)
        {
            GameObject go = c.gameObject;
            foreach (FieldInfo f in Serialization.SerializedFields(c.GetType()))
            {
                object held = f.GetValue(c);
                // An array that the code starts empty is the prefab's too: Unity's serializer
                // writes over it.
                if ((held != null && !(held is Array && ((Array)held).Length == 0)) || f.IsDefined(typeof(HideInInspector), true)) continue;
                Type t = f.FieldType;
                object value = null;
                if (t == typeof(string)) value = "";
                else if (t.IsArray) value = NumberedSet(go, f.Name, t.GetElementType());
                else if (t.IsGenericType)
                {
                    IList list = (IList)Activator.CreateInstance(t);
                    foreach (object item in NumberedSet(go, f.Name, t.GetGenericArguments()[0])) list.Add(item);
                    value = list;
                }
                else value = Owner(go, t, c);
                if (value == null && go.fillDepth < MaxFillDepth && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)))
                {
                    Transform child = go.transform.Find(f.Name);
                    child.gameObject.fillDepth = Math.Max(child.gameObject.fillDepth, go.fillDepth + 1);
                    if (t == typeof(GameObject)) value = child.gameObject;
                    else if (t == typeof(Transform)) value = child;
                    else value = child.gameObject.GetComponent(t);
                }
                if (value != null) f.SetValue(c, value);
            }
        }

        static Array NumberedSet(GameObject go, string name, Type t)
        {
            bool refs = t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
            Array set = Array.CreateInstance(t, refs && go.fillDepth < MaxFillDepth ? NumberedCount : 0);
            // A set named with a number of its own ("moreEmbattleS1", beside the set
            // "moreEmbattleS") numbers its items after an underscore ("moreEmbattleS1_0"), so the
            // two sets hold different parts, as in the prefab.
            string prefix = char.IsDigit(name[name.Length - 1]) ? name + "_" : name;
            for (int i = 0; i < set.Length; i++)
            {
                GameObject child = go.transform.Find(prefix + i).gameObject;
                child.fillDepth = Math.Max(child.fillDepth, go.fillDepth + 1);
                set.SetValue(t == typeof(GameObject) ? child : t == typeof(Transform) ? (object)child.transform : child.GetComponent(t), i);
            }
            return set;
        }
    }
}
