// Stand-in for the iTween animation library: ValueTo, MoveTo (to a position or along a path),
// ScaleTo, RotateTo, FadeTo, ColorTo, ShakePosition, ShakeRotation with their Hashtable
// arguments (keys in any case; numbers of any type), ease and loop types, delay, and the
// onstart / onupdate / oncomplete callbacks sent by message to their target objects, as iTween
// sends them. A tween is an iTween component on the object and runs in the engine's virtual time.
// Also iTweenPath (named paths of a scene) and iTweenEvent (a tween set up on an object).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, bounce,
        easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack,
        elastic, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }

    public enum LoopType { none, loop, pingPong }

    enum Kind { Value, Move, Scale, Rotate, Fade, Color, ShakePosition, ShakeRotation }

    static readonly List<iTween> tweens = new List<iTween>();

    /// <summary>The name given with the "name" argument.</summary>
    [System.NonSerialized] public string _name;
    [System.NonSerialized] public bool isRunning;

    [System.NonSerialized] Hashtable args;
    [System.NonSerialized] Kind kind;
    [System.NonSerialized] EaseType easeType = EaseType.easeOutExpo;
    [System.NonSerialized] LoopType loopType = LoopType.none;
    [System.NonSerialized] float time = 1f, delay, runningTime;
    [System.NonSerialized] bool started, reverse, isLocal, ignoreTimeScale;
    [System.NonSerialized] object from, to;
    [System.NonSerialized] Vector3[] path;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2) table.Add(args[i], args[i + 1]);
        return table;
    }

    /// <summary>
    /// This stub does not check ValueTo's arguments. iTween logs an error and starts no tween when
    /// "from", "to" or the "onupdate" callback is missing. Here the tween still runs, and onupdate
    /// gets "to" back whenever "from" and "to" are not a matching pair of types.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeRotation); }

    /// <summary>Stops and removes the tweens of that name running on target.</summary>
    public static void StopByName(GameObject target, string name)
    {
        foreach (iTween t in tweens.ToArray())
            if (t != null && t.gameObject == target && t._name == name) t.Dispose();
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        if (target == null || args == null) return;
        Hashtable clean = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value;
            if (v is int || v is double || v is long || v is short || v is decimal) v = System.Convert.ToSingle(v);
            clean[e.Key.ToString().ToLowerInvariant()] = v;
        }
        if (kind != Kind.Value && kind != Kind.ShakePosition && kind != Kind.ShakeRotation)
        {
            foreach (iTween old in target.GetComponents<iTween>())
                if (old.kind == kind) old.Dispose();
        }
        iTween t = target.AddComponent<iTween>();
        t.Setup(clean, kind);
    }

    void Setup(Hashtable a, Kind k)
    {
        args = a;
        kind = k;
        _name = a["name"] as string;
        // The "speed" argument is not read in this stub, so a tween given speed instead of time
        // lasts the default one second. iTween works the duration out from the speed.
        if (a["time"] is float) time = (float)a["time"];
        if (a["delay"] is float) delay = (float)a["delay"];
        isLocal = a["islocal"] is bool && (bool)a["islocal"];
        ignoreTimeScale = a["ignoretimescale"] is bool && (bool)a["ignoretimescale"];
        object ease = a["easetype"];
        if (ease is EaseType) easeType = (EaseType)ease;
        else if (ease is string) System.Enum.TryParse((string)ease, true, out easeType);
        else if (k == Kind.ShakePosition || k == Kind.ShakeRotation) easeType = EaseType.linear;
        object loop = a["looptype"];
        if (loop is LoopType) loopType = (LoopType)loop;
        else if (loop is string) System.Enum.TryParse((string)loop, true, out loopType);
        tweens.Add(this);
        isRunning = true;
    }

    void OnDestroy() { tweens.Remove(this); }

    void Dispose()
    {
        isRunning = false;
        tweens.Remove(this);
        Destroy(this);
    }

    void Update()
    {
        if (!isRunning || args == null) return;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!started)
        {
            delay -= dt;
            if (delay > 0f) return;
            started = true;
            Begin();
            Callback("onstart");
            if (!isRunning) return;
            dt = -delay;
        }
        runningTime += dt;
        float percent = time > 0f ? Mathf.Clamp01(runningTime / time) : 1f;
        Apply(reverse ? 1f - percent : percent);
        Callback("onupdate");
        if (percent < 1f || !isRunning) return;

        if (loopType == LoopType.none)
        {
            End();
            Dispose();
            Callback("oncomplete");
            return;
        }
        Callback("oncomplete");
        runningTime = 0f;
        if (loopType == LoopType.pingPong) reverse = !reverse;
    }

    // Takes the start values when the tween begins (after its delay).
    void Begin()
    {
        Transform t = transform;
        switch (kind)
        {
            case Kind.Value:
                from = args["from"];
                to = args["to"];
                break;
            case Kind.Move:
                from = isLocal ? t.localPosition : t.position;
                path = PathOf(args["path"]);
                if (path != null)
                {
                    bool fromHere = !(args["movetopath"] is bool) || (bool)args["movetopath"];
                    List<Vector3> points = new List<Vector3>(path);
                    if (fromHere) points.Insert(0, (Vector3)from);
                    path = points.ToArray();
                }
                // The single-axis "x", "y" and "z" arguments, and "orienttopath" and "looktarget",
                // are not read in this stub. In iTween, MoveTo, ScaleTo and RotateTo take x, y and
                // z to set one axis each. Here a tween given only those keeps its current value
                // and does not move.
                to = Target(args["position"], (Vector3)from, t2 => isLocal ? t2.localPosition : t2.position);
                break;
            case Kind.Scale:
                from = t.localScale;
                to = Target(args["scale"], t.localScale, t2 => t2.localScale);
                break;
            case Kind.Rotate:
                from = isLocal ? t.localEulerAngles : t.eulerAngles;
                to = Target(args["rotation"], (Vector3)from, t2 => isLocal ? t2.localEulerAngles : t2.eulerAngles);
                break;
            case Kind.Fade:
                from = RendererColor().a;
                to = args["alpha"] is float ? args["alpha"] : args["amount"] is float ? args["amount"] : 0f;
                break;
            case Kind.Color:
                from = RendererColor();
                // Only "color" is read in this stub. iTween's ColorTo also takes separate "r",
                // "g", "b" and "a" values, which leave the colour unchanged here.
                to = args["color"] is Color ? args["color"] : from;
                break;
            case Kind.ShakePosition:
                from = isLocal ? t.localPosition : t.position;
                to = args["amount"] is Vector3 ? args["amount"] : Vector3.zero;
                break;
            case Kind.ShakeRotation:
                from = t.localEulerAngles;
                to = args["amount"] is Vector3 ? args["amount"] : Vector3.zero;
                break;
        }
    }

    static Vector3 Target(object arg, Vector3 current, System.Func<Transform, Vector3> of)
    {
        if (arg is Vector3) return (Vector3)arg;
        if (arg is Transform) return of((Transform)arg);
        return current;
    }

    static Vector3[] PathOf(object arg)
    {
        if (arg is Vector3[]) return (Vector3[])arg;
        Transform[] ts = arg as Transform[];
        if (ts == null) return null;
        Vector3[] ps = new Vector3[ts.Length];
        for (int i = 0; i < ts.Length; i++) ps[i] = ts[i].position;
        return ps;
    }

    void Apply(float percent)
    {
        float e = Ease(easeType, percent);
        Transform t = transform;
        switch (kind)
        {
            case Kind.Value:
                break;
            case Kind.Move:
                Vector3 pos = path != null && path.Length > 0 ? PathPoint(path, e) : Lerp((Vector3)from, (Vector3)to, e);
                if (isLocal) t.localPosition = pos; else t.position = pos;
                break;
            case Kind.Scale:
                t.localScale = Lerp((Vector3)from, (Vector3)to, e);
                break;
            case Kind.Rotate:
                Vector3 rot = Lerp((Vector3)from, (Vector3)to, e);
                if (isLocal) t.localEulerAngles = rot; else t.eulerAngles = rot;
                break;
            case Kind.Fade:
                Color c = RendererColor();
                c.a = Mathf.Lerp((float)from, (float)to, e);
                SetRendererColor(c);
                break;
            case Kind.Color:
                SetRendererColor(Color.Lerp((Color)from, (Color)to, e));
                break;
            case Kind.ShakePosition:
            case Kind.ShakeRotation:
                Vector3 amount = (Vector3)to * (1f - e);
                Vector3 shake = percent >= 1f ? Vector3.zero
                    : new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
                if (kind == Kind.ShakeRotation) t.localEulerAngles = (Vector3)from + shake;
                else if (isLocal) t.localPosition = (Vector3)from + shake;
                else t.position = (Vector3)from + shake;
                break;
        }
    }

    // The value that ValueTo passes to onupdate.
    object CurrentValue(float percent)
    {
        float e = Ease(easeType, percent);
        if (from is float && to is float) return (float)from + ((float)to - (float)from) * e;
        if (from is Vector3 && to is Vector3) return Lerp((Vector3)from, (Vector3)to, e);
        if (from is Vector2 && to is Vector2) return (Vector2)from + ((Vector2)to - (Vector2)from) * e;
        if (from is Color && to is Color) return Color.Lerp((Color)from, (Color)to, e);
        if (from is Rect && to is Rect)
        {
            Rect a = (Rect)from, b = (Rect)to;
            return new Rect(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.width + (b.width - a.width) * e, a.height + (b.height - a.height) * e);
        }
        return to;
    }

    void End()
    {
        if (kind == Kind.ShakePosition || kind == Kind.ShakeRotation) Apply(1f);
    }

    // Sends onstart / onupdate / oncomplete by message to its target (the tweened object unless
    // "<name>target" is given), with "<name>params", or ValueTo's current value for onupdate.
    void Callback(string which)
    {
        string method = args[which] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject target = args[which + "target"] as GameObject;
        if (target == null) target = gameObject;
        object param = args[which + "params"];
        if (which == "onupdate" && kind == Kind.Value)
        {
            float percent = time > 0f ? Mathf.Clamp01(runningTime / time) : 1f;
            param = CurrentValue(reverse ? 1f - percent : percent);
        }
        target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
    }

    Color RendererColor()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
            return r.material.color;
        return Color.white;
    }

    void SetRendererColor(Color c)
    {
        bool children = !(args["includechildren"] is bool) || (bool)args["includechildren"];
        Renderer[] rs = children ? GetComponentsInChildren<Renderer>() : GetComponents<Renderer>();
        foreach (Renderer r in rs) r.material.color = c;
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

    // A point at a fraction of a path through the points, by equal shares for its segments, on a
    // smooth (Catmull-Rom) curve. HOTween's paths take it too.
    internal static Vector3 PathPoint(Vector3[] pts, float t)
    {
        if (pts.Length == 1) return pts[0];
        int segs = pts.Length - 1;
        float f = Mathf.Clamp01(t) * segs;
        int i = Mathf.Min(Mathf.FloorToInt(f), segs - 1);
        float u = f - i;
        Vector3 p1 = pts[i], p2 = pts[i + 1];
        // At each end of the path this stub uses the end point itself as the missing neighbour.
        // iTween instead pads the path with a point mirrored past the first point, and one past
        // the last, so the curve near the ends bends somewhat differently from iTween's.
        Vector3 p0 = i > 0 ? pts[i - 1] : p1, p3 = i + 2 < pts.Length ? pts[i + 2] : p2;
        float u2 = u * u, u3 = u2 * u;
        return 0.5f * ((2f * p1) + (-p0 + p2) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (-p0 + 3f * p1 - 3f * p2 + p3) * u3);
    }

    // Ease curves from 0 to 1: each family's ease-in f(t); ease-out is 1 - f(1 - t); in-out joins the halves.
    static float Ease(EaseType type, float t)
    {
        string name = type.ToString();
        if (type == EaseType.linear || type == EaseType.punch) return t;
        // In this stub, spring uses the easeOutBack curve. iTween has a separate spring curve of
        // its own, so a spring tween overshoots and settles differently here.
        if (type == EaseType.spring) name = "easeOutBack";
        else if (type == EaseType.bounce) name = "easeOutBounce";
        else if (type == EaseType.elastic) name = "easeOutElastic";
        string family = name.StartsWith("easeInOut") ? name.Substring(9) : name.StartsWith("easeIn") ? name.Substring(6) : name.Substring(7);
        System.Func<float, float> f = x => In(family, x);
        if (name.StartsWith("easeInOut")) return t < 0.5f ? f(t * 2f) * 0.5f : 1f - f((1f - t) * 2f) * 0.5f;
        if (name.StartsWith("easeIn")) return f(t);
        return 1f - f(1f - t);
    }

    static float In(string family, float t)
    {
        switch (family)
        {
            case "Quad": return t * t;
            case "Cubic": return t * t * t;
            case "Quart": return t * t * t * t;
            case "Quint": return t * t * t * t * t;
            case "Sine": return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
            case "Expo": return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case "Circ": return 1f - Mathf.Sqrt(Mathf.Max(0f, 1f - t * t));
            case "Back": return t * t * (2.70158f * t - 1.70158f);
            case "Elastic":
                if (t <= 0f || t >= 1f) return t;
                return -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1.075f) * 2f * Mathf.PI / 0.3f);
            case "Bounce": return 1f - BounceOut(1f - t);
            default: return t;
        }
    }

    static float BounceOut(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}

/// <summary>A named path of points set up in a scene; iTween moves along it by name.</summary>
public class iTweenPath : MonoBehaviour
{
    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public int nodeCount { get { return nodes.Count; } }

    void OnEnable() { if (!string.IsNullOrEmpty(pathName)) paths[pathName.ToLowerInvariant()] = this; }

    void OnDisable()
    {
        iTweenPath p;
        if (!string.IsNullOrEmpty(pathName) && paths.TryGetValue(pathName.ToLowerInvariant(), out p) && p == this)
            paths.Remove(pathName.ToLowerInvariant());
    }

    /// <summary>The points of the path of that name in the scene, or null when there is none.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath p;
        if (requestedName != null && paths.TryGetValue(requestedName.ToLowerInvariant(), out p) && p != null)
            return p.nodes.ToArray();
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}

/// <summary>A tween set up on an object: its type, name and arguments; it plays when enabled if set to.</summary>
public class iTweenEvent : MonoBehaviour
{
    public enum TweenType { ValueTo, MoveTo, ScaleTo, RotateTo, FadeTo, ColorTo, ShakePosition, ShakeRotation }

    public string tweenName = "";
    public TweenType type = TweenType.MoveTo;
    public bool playAutomatically = true;
    public float delay;
    [System.NonSerialized] readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

    /// <summary>The tween's arguments by name ("time", "easetype", ...).</summary>
    public Dictionary<string, object> Values { get { return mValues; } }

    void OnEnable()
    {
        if (playAutomatically) Play();
    }

    public void Play()
    {
        Hashtable args = new Hashtable();
        foreach (KeyValuePair<string, object> kv in mValues) args[kv.Key] = kv.Value;
        args["name"] = tweenName;
        if (delay > 0f && !args.ContainsKey("delay")) args["delay"] = delay;
        switch (type)
        {
            case TweenType.ValueTo: iTween.ValueTo(gameObject, args); break;
            case TweenType.MoveTo: iTween.MoveTo(gameObject, args); break;
            case TweenType.ScaleTo: iTween.ScaleTo(gameObject, args); break;
            case TweenType.RotateTo: iTween.RotateTo(gameObject, args); break;
            case TweenType.FadeTo: iTween.FadeTo(gameObject, args); break;
            case TweenType.ColorTo: iTween.ColorTo(gameObject, args); break;
            case TweenType.ShakePosition: iTween.ShakePosition(gameObject, args); break;
            case TweenType.ShakeRotation: iTween.ShakeRotation(gameObject, args); break;
        }
    }

    /// <summary>Stops the tweens this event started on its object.</summary>
    public void Stop() { iTween.StopByName(gameObject, tweenName); }
}
