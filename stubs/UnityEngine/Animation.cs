// Stand-in for Unity's animation and particles: Animation, AnimationClip, AnimationState and
// ParticleSystem keep what is set on them and play nothing (nothing is ever "playing").
// AnimationCurve evaluates its keys (Hermite), as tweens read it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, Clamp = 1 }

    public enum PlayMode { StopAll = 4 }

    public enum QueueMode { CompleteOthers = 0 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip) { this.clip = clip; }

        public AnimationClip clip { get; private set; }
        public string name { get { return clip.name; } }
        public float speed { get; set; } = 1f;
        public float normalizedTime { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip { get; set; }
        /// <summary>
        /// Always false in this stub, as nothing plays; in Unity it is true while any clip is
        /// playing.
        /// </summary>
        public bool isPlaying { get { return false; } }

        // A clip the missing prefab would have held comes back blank inside a placeholder.
        AnimationState State(string name)
        {
            AnimationState s;
            if (states.TryGetValue(name, out s)) return s;
            // Unlike Unity, which gives null for a clip name it does not hold, this stub gives
            // null only outside a placeholder; inside one it makes a blank clip of that name and
            // keeps it for later calls.
            if (gameObject == null || !gameObject.placeholder) return null;
            s = new AnimationState(new AnimationClip { name = name });
            states[name] = s;
            return s;
        }

        public AnimationState this[string name] { get { return State(name); } }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = State(name);
            return s != null ? s.clip : null;
        }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }

        public bool IsPlaying(string name) { return false; }

        /// <summary>
        /// Plays nothing: it only reports whether a default clip is set, where Unity would start
        /// playing that clip.
        /// </summary>
        public bool Play() { return clip != null; }
        public bool Play(string animation) { return State(animation) != null; }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
        public AnimationState PlayQueued(string animation) { return State(animation); }
        public AnimationState CrossFadeQueued(string animation) { return State(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return State(animation); }
        public void Stop() { }
        public void Stop(string name) { }
        public void SyncLayer(int layer) { }
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }

        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    public sealed class AnimationCurve
    {
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public Keyframe[] keys { get; set; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
                    + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Both bodies are empty, so no particles are ever emitted or cleared, unlike Unity's
        /// ParticleSystem.
        /// </summary>
        public void Play() { }
        public void Clear() { }
    }
}
