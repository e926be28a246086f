using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Calls a delegate after a delay, counted in battle time (scaled by Time.timeScale) or in real
    /// time. A delay of 0 fires on the next frame. StartDelay returns an id for StopDelay.
    /// </summary>
    public class Timer : MonoBehaviour
    {
        public delegate void DelayDelegate(object userData);

        private class DelayItem
        {
            public int id;
            public float remainTime;
            public bool effectByTimeScale;
            public DelayDelegate del;
            public object userData;
        }

        private static Timer msInstance;

        private int mNextId = 0;
        private List<DelayItem> mDelayList = new List<DelayItem>();

        public static Timer Instance
        {
            get
            {
                if (msInstance == null)
                {
                    GameObject go = new GameObject("BattleTimer");
                    Object.DontDestroyOnLoad(go);
                    msInstance = go.AddComponent<Timer>();
                }
                return msInstance;
            }
        }

        public int StartDelay(float time, DelayDelegate del, object userData)
        {
            return StartDelay(time, true, del, userData);
        }

        public int StartDelay(float time, bool effectByTimeScale, DelayDelegate del, object userData)
        {
            DelayItem item = new DelayItem();
            item.id = ++mNextId;
            item.remainTime = time;
            item.effectByTimeScale = effectByTimeScale;
            item.del = del;
            item.userData = userData;
            mDelayList.Add(item);
            return item.id;
        }

        /// <summary>
        /// Drops a waiting delay; with callDelegate its delegate runs now.
        /// </summary>
        public void StopDelay(int id, bool callDelegate)
        {
            for (int i = 0; i < mDelayList.Count; ++i)
            {
                if (mDelayList[i].id == id)
                {
                    DelayItem item = mDelayList[i];
                    mDelayList.RemoveAt(i);
                    if (callDelegate && item.del != null)
                    {
                        item.del(item.userData);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Drops every waiting delay without calling it.
        /// </summary>
        public void Clear()
        {
            mDelayList.Clear();
        }

        void Update()
        {
            if (mDelayList.Count == 0)
            {
                return;
            }
            float scaled = Time.deltaTime;
            float unscaled = Time.unscaledDeltaTime;
            List<DelayItem> due = null;
            // Only the items present at the start of the frame count down, so a delegate that
            // starts a 0 delay waits for the next frame.
            DelayItem[] items = mDelayList.ToArray();
            foreach (DelayItem item in items)
            {
                item.remainTime -= item.effectByTimeScale ? scaled : unscaled;
                if (item.remainTime <= 0f)
                {
                    if (due == null)
                    {
                        due = new List<DelayItem>();
                    }
                    due.Add(item);
                }
            }
            if (due == null)
            {
                return;
            }
            // Earlier deadlines fire first; equal ones keep their start order.
            due.Sort((a, b) => a.remainTime != b.remainTime ? a.remainTime.CompareTo(b.remainTime) : a.id.CompareTo(b.id));
            foreach (DelayItem item in due)
            {
                if (mDelayList.Remove(item) && item.del != null)
                {
                    item.del(item.userData);
                }
            }
        }
    }
}
