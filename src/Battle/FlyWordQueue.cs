/*
 * Keeps one FlyWordQueue per integer key and uses each one to space out fly-word launches in time.
 * Enqueue pushes a delegate with a priority into a priority queue and, if no polling is in
 * progress, starts a timer. Each Poll then runs one delegate and schedules the next Poll until the
 * queue is empty.
 */
using System.Collections.Generic;

namespace Battle
{
    public class FlyWordQueueMgr
    {
        private static FlyWordQueueMgr msInstance = null;
        public static FlyWordQueueMgr Instance
        {
            get
            {
                if(msInstance == null)
                {
                    msInstance = new FlyWordQueueMgr();
                }
                return msInstance;
            }
        }

        private Dictionary<int, FlyWordQueue> mFlyWordQueueDic = new Dictionary<int, FlyWordQueue>();

        private FlyWordQueueMgr()
        {

        }

        /// <summary>
        /// Init and UnInit both drop every per-key queue, so later GetFlyWordQueue calls create new
        /// ones.
        /// </summary>
        public void Init()
        {
            mFlyWordQueueDic.Clear();
        }

        public void UnInit()
        {
            mFlyWordQueueDic.Clear();
        }

        /// <summary>
        /// Creates and stores a queue on the first use of a key, so this never returns null.
        /// </summary>
        public FlyWordQueue GetFlyWordQueue(int key)
        {
            FlyWordQueue flyWordQueue;
            if(mFlyWordQueueDic.TryGetValue(key,out flyWordQueue))
            {
                return flyWordQueue;
            }
            flyWordQueue = new FlyWordQueue();
            mFlyWordQueueDic.Add(key, flyWordQueue);
            return flyWordQueue;

        }
    }

    public class FlyWordQueue
    {
        public delegate void ExecuteDelegate();

        private class QueueItem
        {
            public ExecuteDelegate del;
            public int priority;

            public static ItemComparer comparer = new ItemComparer();
            public class ItemComparer : System.Collections.Generic.IComparer<QueueItem>
            {
                public int Compare(QueueItem x, QueueItem y)
                {
                    // Returns a positive value when y has the higher priority, which is the
                    // reverse of ascending order by priority.
                    return y.priority - x.priority;
                }
            }
        }

        private bool mIsInPollingStatus;
        private const float PollTimes = 0.08f;

        private PriorityQueue<QueueItem> mQueue = new PriorityQueue<QueueItem>(QueueItem.comparer);

        /// <summary>
        /// 堆积魔法字可能是头顶普通伤害飞字、头顶技能飞字、技能名飞字、连击飞字等
        /// 执行优先级：
        /// （1）头顶飞字
        /// （2）中间飞字
        /// （3）屏幕飞字
        /// </summary>
        /// <param name="del">真正执行魔法字飞出流程的代理</param>
        /// <param name="priority">飞字优先级（0最低，2最高）</param>
        public void Enqueue(ExecuteDelegate del, int priority)
        {
            QueueItem item = new QueueItem();
            item.del = del;
            item.priority = priority;
            if (mIsInPollingStatus)
            {
                mQueue.Push(item);
                return;
            }

            // The first item enqueued while idle waits 0.08 seconds, so items added in that window
            // are already in the queue when the first Poll pops.
            mQueue.Push(item);

            mIsInPollingStatus = true;
            Timer.Instance.StartDelay(PollTimes, Poll, null);
        }

        private void Poll(object userData)
        {
            if (!mIsInPollingStatus)
            {
                return;
            }

            if (mQueue.Count > 0)
            {
                QueueItem item = mQueue.Pop();
                if (item.del != null)
                {
                    item.del();
                }

                // The next Poll comes 0.45 seconds after each run: three items enqueued together
                // run at about 0.08, 0.53 and 0.98 seconds, and the Poll at 1.43 finds the queue
                // empty and ends polling.
                Timer.Instance.StartDelay(0.45f, Poll, null);
            }
            else
            {
                // Clearing the flag lets the next Enqueue start a new timer.
                mIsInPollingStatus = false;
            }
        }
    }
}
