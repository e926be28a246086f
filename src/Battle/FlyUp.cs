/*
 * Drives a two-phase rise for an object. After Fly, it holds at the given local position for
 * stayDuration seconds, then moves up at speed units per second for duration seconds and raises
 * flyOverEvent once. Update moves between the Stay, Fly and NONE states using Time.time, and Start
 * calls Init so the status begins as NONE.
 */
using UnityEngine;

namespace Battle
{
    public class FlyUp : EntBase
    {
        public delegate void FlyOverDelegate();
        public event FlyOverDelegate flyOverEvent;

        private enum Status
        {
            NONE,
            Stay,
            Fly,
        }

        private Status mStatus;

        public float stayDuration;
        public float speed;
        public float duration;

        private float mStartTime;
        private Vector3 mStartLocalPos;

        private Vector3 mTmpVec3;

        private void Start()
        {

            Init();


        }

        protected override void onInit()
        {
            mStatus = Status.NONE;
        }
        protected override void onRelease()
        {
        }

        /// <summary>
        /// Restarts the sequence from the Stay phase, overwriting any flight in progress.
        /// </summary>
        public void Fly(Vector3 localPos)
        {
            mStatus = Status.Stay;
            mStartTime = Time.time;
            cachedTransform.localPosition = localPos;
            mStartLocalPos = localPos;
        }

        /// <summary>
        /// Moves the base the rise is measured from without resetting the timer.
        /// </summary>
        public void UpdateNewStartLocalPos(Vector3 localPos)
        {
            mStartLocalPos = localPos;
        }

        public bool IsFlying()
        {
            return mStatus != Status.NONE;
        }

        private void Update()
        {
            if (mStatus == Status.Stay)
            {
                float curTime = Time.time;
                float progress = curTime - mStartTime;
                if (progress > stayDuration)
                {
                    mStatus = Status.Fly;
                    // Carries the overshoot into the flight: with stayDuration 0.5 and a frame at
                    // 0.6 seconds, the rise starts as if 0.1 seconds had passed, and the Fly
                    // branch below runs in this same frame.
                    mStartTime = curTime - (progress - stayDuration);
                }
            }
            if (mStatus == Status.Fly)
            {
                float progress = Time.time - mStartTime;
                if (progress < duration)
                {
                    // Height grows linearly: speed 100 at 0.3 seconds into the flight gives a y
                    // offset of 30.
                    mTmpVec3.Set(0f, progress*speed, 0f);
                    cachedTransform.localPosition = mStartLocalPos + mTmpVec3;
                }
                else
                {
                    // Status returns to NONE before the event is raised, so a handler may call Fly
                    // again.
                    mStatus = Status.NONE;
                    if (flyOverEvent != null)
                    {
                        flyOverEvent();
                    }
                }
            }
        }
    }
}
