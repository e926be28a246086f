using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprite frame animation whose frame list, loop flag and play state callers set from outside,
/// and which can play its frames backwards.
/// </summary>
public class UISpriteAnimationEx : UISpriteAnimation
{
    /// <summary>
    /// 倒着播放: from the last frame to the first.
    /// </summary>
    [HideInInspector]
    public bool mIsReversePlay = false;

    public new List<string> mSpriteNames
    {
        get { return base.mSpriteNames; }
        set { base.mSpriteNames = value; }
    }

    public bool loop
    {
        get { return mLoop; }
        set { mLoop = value; }
    }

    public new bool isPlaying
    {
        get { return mActive; }
        set { mActive = value; }
    }

    protected override void Update()
    {
        if (!mIsReversePlay)
        {
            base.Update();
            return;
        }
        if (!mActive || base.mSpriteNames.Count <= 1 || mFPS <= 0) return;
        mDelta += RealTime.deltaTime;
        float rate = 1f / mFPS;
        while (rate < mDelta)
        {
            mDelta -= rate;
            if (--mIndex < 0)
            {
                mIndex = base.mSpriteNames.Count - 1;
                mActive = mLoop;
            }
            if (mActive) mSprite.spriteName = base.mSpriteNames[mIndex];
            else break;
        }
    }

    /// <summary>
    /// Back to the first frame (the last one when playing backwards), playing.
    /// </summary>
    public new void Reset()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mActive = true;
        mDelta = 0f;
        mIndex = mIsReversePlay ? base.mSpriteNames.Count - 1 : 0;
        if (mSprite != null && mIndex >= 0 && base.mSpriteNames.Count > 0) mSprite.spriteName = base.mSpriteNames[mIndex];
    }
}
