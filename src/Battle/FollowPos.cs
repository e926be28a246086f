using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A part of a model that follows the actor's position while one of its bound animations plays
    /// and stays where it is otherwise.
    /// </summary>
    public class FollowPos : MonoBehaviour
    {
        private Transform mOwnerTrans;
        private Transform mCachedTrans;
        private Vector3 mOffset;
        private bool mTraceActive;

        public void Init(Transform ownerTrans)
        {
            mOwnerTrans = ownerTrans;
            mCachedTrans = transform;
            mTraceActive = false;
        }

        public void SetTraceActive(bool active)
        {
            if (active && !mTraceActive && mOwnerTrans != null)
            {
                mOffset = mCachedTrans.position - mOwnerTrans.position;
            }
            mTraceActive = active;
        }

        void LateUpdate()
        {
            if (mTraceActive && mOwnerTrans != null)
            {
                mCachedTrans.position = mOwnerTrans.position + mOffset;
            }
        }
    }
}
