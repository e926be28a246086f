// Stand-in for NGUI's tweens: UITweener and TweenPosition, TweenScale, TweenRotation, TweenColor,
// TweenAlpha, TweenTransform, TweenSliderValue. A tween runs in the engine's virtual time
// (Time.deltaTime, or RealTime when it ignores the time scale), eases its factor, sets the value on
// its object each frame and, when a one-shot tween ends, runs its onFinished list. Also
// TypewriterEffect (reveals a label's text over time) and UISpriteAnimation (steps a sprite
// through its atlas frames).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    /// <summary>The tween whose onFinished list is running.</summary>
    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [System.NonSerialized] bool mStarted;
    [System.NonSerialized] float mStartTime;
    [System.NonSerialized] float mDuration;
    [System.NonSerialized] float mAmountPerDelta = 1000f;
    [System.NonSerialized] float mFactor;
    [System.NonSerialized] List<EventDelegate> mTemp;

    public float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    /// <summary>How far along the tween is, 0 to 1.</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    protected virtual void Start() { Update(); }

    void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? RealTime.time : Time.time;

        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;

        mFactor += amountPerDelta * delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            Finish();
        }
        else Sample(mFactor, false);
    }

    // Runs onFinished once; delegates added by the callbacks wait for the next finish.
    void Finish()
    {
        UITweener before = current;
        current = this;
        try
        {
            if (onFinished != null)
            {
                mTemp = onFinished;
                onFinished = new List<EventDelegate>();
                EventDelegate.Execute(mTemp);
                // Every delegate run is put back on the list, so a delegate marked one-shot runs
                // again at the next finish in this stub; NGUI drops one-shot delegates after they
                // run.
                foreach (EventDelegate ed in mTemp)
                    if (ed != null && !onFinished.Contains(ed)) onFinished.Add(ed);
                mTemp = null;
            }
        }
        finally { current = before; }
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
    public void SetOnFinished(EventDelegate del) { onFinished.Clear(); onFinished.Add(del); }
    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

    void OnDisable() { mStarted = false; }

    /// <summary>Sets the value at a factor, eased by the method and the curve.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
                val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                break;
            case Method.EaseInOut:
                val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
                break;
            case Method.BounceIn:
                val = Bounce(val);
                break;
            case Method.BounceOut:
                val = 1f - Bounce(1f - val);
                break;
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
    }

    static float Bounce(float val)
    {
        if (val < 0.363636f) return 7.5685f * val * val;
        if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
        if (val < 0.90909f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
        val -= 0.9545454f;
        return 7.5625f * val * val + 0.984375f;
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Runs the tween toward its end (forward) or its start.</summary>
    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        enabled = true;
        Update();
    }

    /// <summary>Goes back to the beginning of the direction it plays in, and shows that value.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Gets or adds the tween on an object and starts it from the beginning.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        // The tween's onFinished list is kept here, so delegates from an earlier run also fire
        // when this run ends; NGUI's Begin clears onFinished.
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localRotation = Quaternion.Euler(new Vector3(
            Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor)));
    }
}

/// <summary>Tweens the color of the widget on the object.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get
        {
            // This stub reads and sets the color only on a UIWidget, and reads black when there is
            // none; NGUI's TweenColor also tweens a material, sprite renderer or light.
            UIWidget w = NGUITools.Find<UIWidget>(gameObject);
            return w != null ? w.color : Color.black;
        }
        set
        {
            UIWidget w = NGUITools.Find<UIWidget>(gameObject);
            if (w != null) w.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

/// <summary>Tweens the alpha of the widget or panel on the object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get
        {
            UIRect r = NGUITools.Find<UIRect>(gameObject);
            return r != null ? r.alpha : 1f;
        }
        set
        {
            UIRect r = NGUITools.Find<UIRect>(gameObject);
            if (r != null) r.alpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

/// <summary>Tweens the value of the slider or progress bar on the object.</summary>
public class TweenSliderValue : UITweener
{
    public float from;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIProgressBar bar = NGUITools.Find<UIProgressBar>(gameObject);
        if (bar != null) bar.value = Mathf.Lerp(from, to, factor);
    }
}

/// <summary>Tweens the object from one transform's place, turn and size (or its own at the start) to another's.</summary>
public class TweenTransform : UITweener
{
    [HideInInspector] public Transform from;
    [HideInInspector] public Transform to;

    [System.NonSerialized] bool mCaptured;
    [System.NonSerialized] Vector3 mPos, mScale;
    [System.NonSerialized] Quaternion mRot;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        if (from != null) { mPos = from.position; mRot = from.rotation; mScale = from.localScale; }
        else if (!mCaptured)
        {
            mCaptured = true;
            mPos = transform.position; mRot = transform.rotation; mScale = transform.localScale;
        }
        transform.position = mPos * (1f - factor) + to.position * factor;
        transform.localScale = mScale * (1f - factor) + to.localScale * factor;
        transform.rotation = Quaternion.Slerp(mRot, to.rotation, factor);
    }
}

/// <summary>Reveals the text of the label on its object a few characters at a time, in virtual time,
/// from when it is enabled; disabled when the whole text shows.</summary>
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;

    [System.NonSerialized] UILabel mLabel;
    [System.NonSerialized] string mFullText = "";
    [System.NonSerialized] int mCurrentOffset;
    [System.NonSerialized] float mNextChar;
    [System.NonSerialized] bool mReset = true;

    void OnEnable() { mReset = true; }

    void OnDisable()
    {
        // Stopped early: the label keeps its whole text.
        if (mLabel != null && mCurrentOffset < mFullText.Length && mLabel.text == mFullText.Substring(0, mCurrentOffset))
            mLabel.text = mFullText;
    }

    void Update()
    {
        if (mReset)
        {
            mReset = false;
            mLabel = NGUITools.Find<UILabel>(gameObject);
            mFullText = mLabel != null ? mLabel.text : "";
            mCurrentOffset = 0;
            mNextChar = RealTime.time;
        }
        if (mLabel == null) return;
        if (mLabel.text != mFullText.Substring(0, mCurrentOffset) && mLabel.text != mFullText)
        {
            // The text was changed from outside: start over with the new text.
            mFullText = mLabel.text;
            mCurrentOffset = 0;
        }
        // Each character of the text counts here, NGUI's [..] color and style codes included, and
        // every character takes the same time; NGUI's typewriter skips those codes, waits longer
        // after punctuation and has its own onFinished list, which this stub lacks.
        while (mCurrentOffset < mFullText.Length && mNextChar <= RealTime.time)
        {
            mCurrentOffset++;
            mNextChar += 1f / Mathf.Max(1, charsPerSecond);
        }
        mLabel.text = mFullText.Substring(0, mCurrentOffset);
        if (mCurrentOffset >= mFullText.Length) enabled = false;
    }
}

/// <summary>Steps the sprite on its object through the atlas sprites whose names start with namePrefix.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] protected int mFPS = 30;
    [SerializeField] protected string mPrefix = "";
    [SerializeField] protected bool mLoop = true;

    [System.NonSerialized] protected UISprite mSprite;
    [System.NonSerialized] protected float mDelta;
    [System.NonSerialized] protected int mIndex;
    [System.NonSerialized] protected bool mActive = true;
    [System.NonSerialized] protected List<string> mSpriteNames = new List<string>();

    public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }
    public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }
    public bool isPlaying { get { return mActive; } }

    protected virtual void Start() { RebuildSpriteList(); }

    protected virtual void Update()
    {
        if (!mActive || mSpriteNames.Count <= 1 || mFPS <= 0) return;
        mDelta += RealTime.deltaTime;
        float rate = 1f / mFPS;
        while (rate < mDelta)
        {
            mDelta = rate > 0f ? mDelta - rate : 0f;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = mLoop;
            }
            if (mActive) mSprite.spriteName = mSpriteNames[mIndex];
            else break;
        }
    }

    public void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = NGUITools.Find<UISprite>(gameObject);
        mSpriteNames.Clear();
        if (mSprite == null) return;
        // The stub atlas holds only the sprite names that GetSprite has already been asked for, so
        // the frames are those names with the prefix, sorted, rather than the frames of real atlas
        // art.
        foreach (string sprite in mSprite.atlas.GetListOfSprites())
            if (string.IsNullOrEmpty(mPrefix) || sprite.StartsWith(mPrefix)) mSpriteNames.Add(sprite);
    }

    /// <summary>Back to the first frame, playing.</summary>
    public void Reset()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[mIndex];
    }

    /// <summary>Shows the first frame and plays the frames once (an effect), then stops.</summary>
    public void PlayUIEff()
    {
        if (mSprite == null) RebuildSpriteList();
        enabled = true;
        mLoop = false;
        Reset();
        if (mSpriteNames.Count <= 1) mActive = false;
    }
}
