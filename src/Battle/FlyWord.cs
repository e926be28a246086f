/*
 * Base for floating HUD words. Fly stores the camera, target transform and offset, then copies the
 * chosen style's settings from the template held by FlyWordCfgMgr into this word's own
 * MultiSegmentFly. It starts that animation at the target's NGUI screen position. Each frame while
 * flying, or while following is on, the base offset is recomputed so the word tracks the target.
 * When the animation ends, the callback given to Fly receives this word.
 */
using UnityEngine;
namespace Battle
{
    public class FlyWord : EntBase
    {
        public delegate void FlyOverDelegate(FlyWord flyWord);

        /// <summary>
        /// 这是整个飞字的最顶层父控件
        /// </summary>
        public MultiSegmentFly multiSegmentFly;

        private FlyOverDelegate mFlyOverDelegate;

        private Camera mCam;
        private Transform mFollowTrans;
        private bool mAlwaysFollow;
        private Vector2 mOffset;
        private Vector2 mTmpNguiPos;

        protected override void onInit()
        {
            mAlwaysFollow = false;
            multiSegmentFly.Init();
        }

        /// <summary>
        /// Turns following off and resets the animation so the word can be flown again.
        /// </summary>
        public void Restore()
        {
            mAlwaysFollow = false;
            mFollowTrans = null;
            multiSegmentFly.Restore();
        }

        protected override void onRelease()
        {

        }

        private void FlyOverCB()
        {
            if (mFlyOverDelegate != null)
            {
                mFlyOverDelegate(this);
            }
        }

        protected void Fly(Camera cam, Transform followTrans, Vector2 offset, string flyWordStyle, bool alwaysFollow, FlyOverDelegate del)
        {
            mCam = cam;
            mFollowTrans = followTrans;
            mAlwaysFollow = alwaysFollow;
            mOffset = offset;
            mFlyOverDelegate = del;

            mTmpNguiPos = Util.CaculateNguiPos(cam, followTrans, offset, BattleGlobal.nguiScreenHeight);
            // FlyWordCfgMgr must have finished loading and must hold a template under this style
            // name, or this call throws.
            MultiSegmentFly srcFlyWordCfg = FlyWordCfgMgr.Instance.GetMultiSegmentFly(flyWordStyle);
            multiSegmentFly.actorDummyPoint = srcFlyWordCfg.actorDummyPoint;
            multiSegmentFly.startScale = srcFlyWordCfg.startScale;
            multiSegmentFly.startOffset = srcFlyWordCfg.startOffset;
            multiSegmentFly.startAlpha = srcFlyWordCfg.startAlpha;
            multiSegmentFly.segmentList = srcFlyWordCfg.segmentList;
            multiSegmentFly.Fly(mTmpNguiPos, FlyOverCB);
        }

        private void Update()
        {
            // Tracking continues while the word is flying even when alwaysFollow is false.
            if (mAlwaysFollow || multiSegmentFly.IsFlying())
            {
                multiSegmentFly.SetNewBaseOffset(Util.CaculateNguiPos(mCam, mFollowTrans, mOffset, BattleGlobal.nguiScreenHeight));
            }
        }
    }
}
