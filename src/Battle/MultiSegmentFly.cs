/*
 * Plays a fly word's path frame by frame. Fly resets the segment index, timer and start values,
 * and applies the start pose. Update then interpolates the current segment with Time.deltaTime,
 * and each finished segment's end values become the next segment's start. When the last segment
 * ends, Finish stops the flight and calls the fly-over delegate once. Apply places the object at
 * the base offset plus the path offset, with a uniform scale, and sets the alpha on every widget
 * gathered by Init. Offsets add up: from startOffset (0,0), segments of (0,30) and (10,0) end at
 * (10,30).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Moves a fly word through a list of segments: starting at startOffset with startScale and
    /// startAlpha, each segment moves it by offset and takes it to scale and alpha in duration
    /// seconds. The whole flight is relative to a base point on the HUD that may follow the unit.
    /// A style prefab holds the settings, which FlyWord copies onto its own MultiSegmentFly.
    /// </summary>
    public class MultiSegmentFly : MonoBehaviour
    {
        public delegate void FlyOverDelegate();

        [Serializable]
        public class Segment
        {
            public float duration;
            /// <summary>
            /// Added to where the previous segment ended, not to startOffset.
            /// </summary>
            public Vector2 offset;
            public float scale = 1f;
            public float alpha = 1f;
        }

        public FixedPosition actorDummyPoint = FixedPosition.ActorHeadTop;
        public float startScale = 1f;
        public Vector2 startOffset;
        public float startAlpha = 1f;
        public List<Segment> segmentList = new List<Segment>();

        private Transform mCachedTrans;
        /// <summary>
        /// Gathered once in Init, inactive children included, and every one gets the same alpha.
        /// </summary>
        private UIWidget[] mWidgets;
        private bool mIsFlying;
        private int mSegmentIdx;
        private float mSegmentTime;
        /// <summary>
        /// HUD point the whole path is drawn from; changing it moves the word without changing its
        /// progress along the path.
        /// </summary>
        private Vector2 mBaseOffset;
        /// <summary>
        /// Start values of the current segment; each segment's end values are copied here when it
        /// completes.
        /// </summary>
        private Vector2 mSegmentStartOffset;
        private float mSegmentStartScale;
        private float mSegmentStartAlpha;
        private FlyOverDelegate mFlyOverDel;

        public void Init()
        {
            mCachedTrans = transform;
            mWidgets = GetComponentsInChildren<UIWidget>(true);
            mIsFlying = false;
        }

        public void Restore()
        {
            mIsFlying = false;
            mFlyOverDel = null;
            // Puts the start pose back and drops the delegate without calling it.
            Apply(startOffset, startScale, startAlpha);
        }

        public bool IsFlying()
        {
            return mIsFlying;
        }

        public void SetNewBaseOffset(Vector2 baseOffset)
        {
            // Takes effect on the next Apply, which is the next Update while flying.
            mBaseOffset = baseOffset;
        }

        public void Fly(Vector2 baseOffset, FlyOverDelegate del)
        {
            // Fly runs Init itself if it has not run yet.
            if (mCachedTrans == null)
            {
                Init();
            }
            mBaseOffset = baseOffset;
            mFlyOverDel = del;
            mSegmentIdx = 0;
            mSegmentTime = 0f;
            mSegmentStartOffset = startOffset;
            mSegmentStartScale = startScale;
            mSegmentStartAlpha = startAlpha;
            mIsFlying = true;
            Apply(startOffset, startScale, startAlpha);
            // With no segments the flight finishes at once, so the delegate is called before Fly
            // returns.
            if (segmentList == null || segmentList.Count == 0)
            {
                Finish();
            }
        }

        void Update()
        {
            if (!mIsFlying)
            {
                return;
            }
            Segment seg = segmentList[mSegmentIdx];
            mSegmentTime += Time.deltaTime;
            // With a duration of 0.5, after 0.2 s t is 0.4; a zero or negative duration jumps to
            // the segment's end in one frame.
            float t = seg.duration > 0f ? Mathf.Clamp01(mSegmentTime / seg.duration) : 1f;
            Vector2 endOffset = mSegmentStartOffset + seg.offset;
            Apply(Vector2.Lerp(mSegmentStartOffset, endOffset, t), Mathf.Lerp(mSegmentStartScale, seg.scale, t), Mathf.Lerp(mSegmentStartAlpha, seg.alpha, t));
            if (t < 1f)
            {
                return;
            }
            mSegmentStartOffset = endOffset;
            mSegmentStartScale = seg.scale;
            mSegmentStartAlpha = seg.alpha;
            // Time beyond the segment's duration is dropped, and the next segment starts from
            // zero.
            mSegmentTime = 0f;
            mSegmentIdx++;
            if (mSegmentIdx >= segmentList.Count)
            {
                Finish();
            }
        }

        private void Finish()
        {
            mIsFlying = false;
            // Cleared before the call, so a delegate that starts a new Fly keeps the delegate it
            // passes.
            FlyOverDelegate del = mFlyOverDel;
            mFlyOverDel = null;
            if (del != null)
            {
                del();
            }
        }

        private void Apply(Vector2 offset, float scale, float alpha)
        {
            if (mCachedTrans == null)
            {
                return;
            }
            mCachedTrans.localPosition = new Vector3(mBaseOffset.x + offset.x, mBaseOffset.y + offset.y, 0f);
            // The scale is uniform on all three axes.
            mCachedTrans.localScale = new Vector3(scale, scale, scale);
            if (mWidgets != null)
            {
                foreach (UIWidget widget in mWidgets)
                {
                    widget.alpha = alpha;
                }
            }
        }
    }
}
