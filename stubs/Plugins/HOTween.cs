// Stand-in for the HOTween tween engine (Holoville.HOTween): tweens of a property by name along a
// path through points (PlugVector3Path), eases, loops with yoyo, sequences, OnComplete callbacks
// and Kill by target. Tweens run in the engine's virtual time, updated by a hidden "HOTween"
// object as the real engine does.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum LoopType { Restart, Yoyo }

    public enum EaseType { Linear, EaseOutQuad }

    public enum PathType { Curved }

    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    /// <summary>Settings of one tween, set by chained calls.</summary>
    public class TweenParms
    {
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal EaseType ease = EaseType.EaseOutQuad;
        internal bool paused;
        internal TweenDelegate.TweenCallback onComplete;
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();

        /// <summary>Names the tween; nothing here looks a tween up by its id.</summary>
        public TweenParms Id(string id) { return this; }
        public TweenParms Loops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
        public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
        /// <summary>Creates the tween paused.</summary>
        public TweenParms Pause() { paused = true; return this; }
        /// <summary>Tweens the named field or property of the target along a path plugin.</summary>
        public TweenParms Prop(string propName, object endValOrPlugin) { props.Add(new KeyValuePair<string, object>(propName, endValOrPlugin)); return this; }
    }

    /// <summary>Settings of a sequence.</summary>
    public class SequenceParms
    {
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;

        public SequenceParms Loops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
    }

    /// <summary>Something HOTween plays: a single tween or a sequence.</summary>
    public abstract class ABSTweenComponent
    {
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenDelegate.TweenCallback onComplete;
        internal float elapsed;
        internal bool paused;
        internal bool killed;

        public abstract float duration { get; }

        public void Play() { paused = false; HOTween.Register(this); }

        public void Kill()
        {
            killed = true;
            HOTween.Unregister(this);
        }

        // Advances by dt; true when it has finished all its loops.
        internal bool Step(float dt)
        {
            if (paused || killed) return false;
            elapsed += dt;
            float d = Mathf.Max(duration, 0.0001f);
            int loop = Mathf.FloorToInt(elapsed / d);
            bool done = loops >= 0 && loop >= loops;
            float t = done ? 1f : (elapsed - loop * d) / d;
            if (done && loopType == LoopType.Yoyo && loops % 2 == 0) t = 0f;
            else if (!done && loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            Apply(t);
            if (done && onComplete != null) onComplete();
            return done;
        }

        internal abstract void Apply(float t);
        internal abstract bool HasTarget(object target);
    }

    public class Tweener : ABSTweenComponent
    {
        readonly object target;
        readonly float mDuration;
        readonly EaseType ease;
        readonly List<Prop> props = new List<Prop>();
        internal bool isCompleteInSequence;

        class Prop
        {
            public MemberInfo member;
            public Plugins.PlugVector3Path path;
        }

        internal Tweener(object target, float duration, TweenParms p)
        {
            this.target = target;
            mDuration = duration;
            ease = p.ease;
            loops = p.loops;
            loopType = p.loopType;
            onComplete = p.onComplete;
            paused = p.paused;
            foreach (KeyValuePair<string, object> kv in p.props)
            {
                MemberInfo m = (MemberInfo)target.GetType().GetProperty(kv.Key) ?? target.GetType().GetField(kv.Key);
                if (m == null)
                {
                    Debug.LogError("HOTween: " + target.GetType().Name + " has no property " + kv.Key);
                    continue;
                }
                props.Add(new Prop { member = m, path = (Plugins.PlugVector3Path)kv.Value });
            }
        }

        public override float duration { get { return mDuration; } }

        void Set(MemberInfo m, object v)
        {
            if (m is PropertyInfo) ((PropertyInfo)m).SetValue(target, v, null);
            else ((FieldInfo)m).SetValue(target, v);
        }

        internal override void Apply(float t)
        {
            float e = Ease(t);
            foreach (Prop p in props)
            {
                Plugins.PlugVector3Path path = p.path;
                Vector3 pos = path.GetPoint(e);
                Set(p.member, pos);
                Transform tr = target as Transform;
                if (path.orientToPath && tr != null && e < 1f)
                {
                    Vector3 ahead = path.GetPoint(Mathf.Min(1f, e + 0.01f));
                    Vector3 world = tr.parent != null ? tr.parent.TransformPoint(ahead) : ahead;
                    tr.LookAt(world);
                }
            }
        }

        float Ease(float t)
        {
            return ease == EaseType.Linear ? t : 1f - (1f - t) * (1f - t);
        }

        internal override bool HasTarget(object t) { return ReferenceEquals(target, t); }
    }

    /// <summary>Tweens played one after another.</summary>
    public class Sequence : ABSTweenComponent
    {
        readonly List<Tweener> items = new List<Tweener>();

        public Sequence(SequenceParms p)
        {
            loops = p.loops;
            loopType = p.loopType;
            paused = true;
        }

        public override float duration
        {
            get
            {
                float d = 0f;
                foreach (Tweener tw in items) d += tw.duration;
                return d;
            }
        }

        /// <summary>Adds a tween at the end; the sequence now plays it.</summary>
        public float Append(Tweener tween)
        {
            HOTween.Unregister(tween);
            items.Add(tween);
            return duration;
        }

        public void Clear() { items.Clear(); }

        internal override void Apply(float t)
        {
            float d = duration;
            if (d <= 0f) return;
            float at = t * d, start = 0f;
            foreach (Tweener tw in items)
            {
                float td = Mathf.Max(tw.duration, 0.0001f);
                if (at >= start) tw.Apply(Mathf.Clamp01((at - start) / td));
                if (at >= start + td && tw.onComplete != null && !tw.isCompleteInSequence)
                {
                    tw.isCompleteInSequence = true;
                    tw.onComplete();
                }
                start += td;
            }
        }

        internal override bool HasTarget(object target)
        {
            foreach (Tweener tw in items) if (tw.HasTarget(target)) return true;
            return false;
        }
    }

    public static class HOTween
    {
        static readonly List<ABSTweenComponent> running = new List<ABSTweenComponent>();
        static HOTweenUpdater updater;

        /// <summary>Starts a tween of the target's properties over the duration in seconds.</summary>
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            Tweener tw = new Tweener(target, duration, parms);
            Register(tw);
            return tw;
        }

        /// <summary>Stops and removes every tween (and sequence) of the target; the count removed.</summary>
        public static int Kill(object target)
        {
            int n = 0;
            foreach (ABSTweenComponent c in running.ToArray())
                if (c.HasTarget(target)) { c.Kill(); n++; }
            return n;
        }

        internal static void Register(ABSTweenComponent c)
        {
            if (c.killed || running.Contains(c)) return;
            running.Add(c);
            if (updater == null)
            {
                GameObject go = new GameObject("HOTween");
                Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<HOTweenUpdater>();
            }
        }

        internal static void Unregister(ABSTweenComponent c) { running.Remove(c); }

        internal static void Update(float dt)
        {
            foreach (ABSTweenComponent c in running.ToArray())
                if (c.Step(dt)) running.Remove(c);
        }
    }

    /// <summary>The hidden behaviour that steps the running tweens each frame.</summary>
    public class HOTweenUpdater : MonoBehaviour
    {
        void Update() { HOTween.Update(Time.deltaTime); }
    }
}

namespace Holoville.HOTween.Plugins
{
    /// <summary>A path through points for a Vector3 property, on a smooth (Catmull-Rom) curve.</summary>
    public class PlugVector3Path
    {
        readonly Vector3[] points;
        internal bool orientToPath;

        public PlugVector3Path(Vector3[] path, PathType pathType)
        {
            points = path ?? new Vector3[0];
        }

        public PlugVector3Path OrientToPath() { orientToPath = true; return this; }

        // The point at a fraction of the path, by equal shares for its segments.
        internal Vector3 GetPoint(float t)
        {
            return points.Length == 0 ? Vector3.zero : iTween.PathPoint(points, t);
        }
    }
}
