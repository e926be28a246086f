using UnityEngine;

/// <summary>
/// A tween driven by its owner: Start begins it, the owner calls Update each frame, reads the
/// value and calls CheckFinish, which ends the tween once its time is up and calls the finish
/// delegate with the user data. FinishChanging ends it early, at the end value or where it is.
/// The value moves linearly with time.
/// </summary>
public abstract class UTween
{
    public delegate void ChangeFinishDelegate(object userData);

    public enum TweenMode
    {
        Linear,
    }

    private bool mChanging;
    private float mDuration;
    private float mElapsed;
    private bool mEffectByTimeScale;
    private ChangeFinishDelegate mFinishDelegate;
    private object mUserData;

    /// <summary>
    /// Starts from the beginning; with effectByTimeScale the time follows Time.timeScale. A
    /// duration of 0 or less reaches the end on the next Update.
    /// </summary>
    public void Start(float duration, bool effectByTimeScale, TweenMode mode, ChangeFinishDelegate del, object userData)
    {
        mDuration = duration;
        mElapsed = 0f;
        mEffectByTimeScale = effectByTimeScale;
        mFinishDelegate = del;
        mUserData = userData;
        mChanging = true;
        Apply(0f);
    }

    public bool IsChanging()
    {
        return mChanging;
    }

    public void Update()
    {
        if (!mChanging)
        {
            return;
        }
        mElapsed += mEffectByTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
        Apply(mDuration > 0f ? Mathf.Clamp01(mElapsed / mDuration) : 1f);
    }

    /// <summary>
    /// Ends the tween and calls the finish delegate once its time is up.
    /// </summary>
    public void CheckFinish()
    {
        if (mChanging && mElapsed >= mDuration)
        {
            FinishChanging(true, true);
        }
    }

    /// <summary>
    /// Ends the tween now: toEnd sets the end value, otherwise the value stays where it is;
    /// callDelegate calls the finish delegate.
    /// </summary>
    public void FinishChanging(bool toEnd, bool callDelegate)
    {
        if (!mChanging)
        {
            return;
        }
        mChanging = false;
        if (toEnd)
        {
            Apply(1f);
        }
        ChangeFinishDelegate del = mFinishDelegate;
        object userData = mUserData;
        mFinishDelegate = null;
        mUserData = null;
        if (callDelegate && del != null)
        {
            del(userData);
        }
    }

    /// <summary>
    /// Sets the value for a factor from 0 (start) to 1 (end).
    /// </summary>
    protected abstract void Apply(float factor);
}
