using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A running effect instance: it lives lifeTime seconds (until destroyed when forever), can fly
    /// to a point in a straight line or an arc, and reports its arrival and its own end.
    /// timeEventArr holds the moments the effect prefab marks (for story effects).
    /// </summary>
    public class BattleEffect : MonoBehaviour
    {
        public delegate void EffectDestroyDelegate(BattleEffect effect, object userData);
        public delegate void EffectMoveFinishDelegate(BattleEffect effect, object userData);

        public event EffectMoveFinishDelegate effectMoveFinishEvent;

        public TimeEvent[] timeEventArr;

        protected Transform mCachedTransorm;

        private float mLifeTime;
        private bool mIsForever;
        private float mLivedTime;
        private EffectDestroyDelegate mDestroyDel;
        private object mDestroyUserData;
        private bool mDestroyed;

        private bool mIsMoving;
        private Vector3 mMoveStartPos;
        private Vector3 mMoveDestPos;
        private MoveMode mMoveMode;
        private float mMoveAngle;
        private float mMoveTime;
        private float mMovedTime;
        private object mMoveUserData;

        void Awake()
        {
            mCachedTransorm = transform;
        }

        public void Init(float lifeTime, bool isForever, EffectDestroyDelegate del, object userData)
        {
            if (mCachedTransorm == null)
            {
                mCachedTransorm = transform;
            }
            mLifeTime = lifeTime;
            mIsForever = isForever;
            mLivedTime = 0f;
            mDestroyDel = del;
            mDestroyUserData = userData;
            mDestroyed = false;
            mIsMoving = false;
        }

        /// <summary>
        /// Flies to destPos at speed units a second; a Parabola move rises by angle times the
        /// distance at its middle.
        /// </summary>
        public void MoveTo(Vector3 destPos, MoveMode moveMode, float speed, float angle, object userData)
        {
            mMoveStartPos = mCachedTransorm.position;
            mMoveDestPos = destPos;
            mMoveMode = moveMode;
            mMoveAngle = angle;
            mMoveUserData = userData;
            float distance = Vector3.Distance(mMoveStartPos, mMoveDestPos);
            mMoveTime = speed > 0f ? distance / speed : 0f;
            mMovedTime = 0f;
            mIsMoving = true;
            if (mMoveTime <= 0f)
            {
                FinishMove();
            }
        }

        void Update()
        {
            if (mDestroyed)
            {
                return;
            }
            float dt = Time.deltaTime;
            if (mIsMoving)
            {
                mMovedTime += dt;
                if (mMovedTime >= mMoveTime)
                {
                    FinishMove();
                }
                else
                {
                    float t = mMovedTime / mMoveTime;
                    Vector3 pos = Vector3.Lerp(mMoveStartPos, mMoveDestPos, t);
                    if (mMoveMode == MoveMode.Parabola)
                    {
                        pos.y += 4f * t * (1f - t) * mMoveAngle * Vector3.Distance(mMoveStartPos, mMoveDestPos);
                    }
                    mCachedTransorm.position = pos;
                }
            }
            if (!mIsForever)
            {
                mLivedTime += dt;
                if (mLivedTime >= mLifeTime)
                {
                    DoDestroy(true);
                }
            }
        }

        void FinishMove()
        {
            mIsMoving = false;
            mCachedTransorm.position = mMoveDestPos;
            if (effectMoveFinishEvent != null)
            {
                effectMoveFinishEvent(this, mMoveUserData);
            }
        }

        /// <summary>
        /// Removes the effect; callDelegate tells the owner through the destroy delegate, which
        /// a stop by the owner itself leaves out.
        /// </summary>
        public void DoDestroy(bool callDelegate)
        {
            if (mDestroyed)
            {
                return;
            }
            mDestroyed = true;
            mIsMoving = false;
            if (callDelegate && mDestroyDel != null)
            {
                mDestroyDel(this, mDestroyUserData);
            }
            Object.Destroy(gameObject);
        }
    }
}
