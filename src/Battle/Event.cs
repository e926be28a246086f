using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// A point in a battle action tree. When it happens, every action hung on it is triggered (at
    /// once, or after the delay it was hung with). An event happens once.
    /// </summary>
    public class Event
    {
        private static int msNextId = 0;

        private class TriggeredEntry
        {
            public Action action;
            public float delay;
            public bool effectByTimeScale;
        }

        private int mId;
        private bool mHappened;
        private List<TriggeredEntry> mTriggeredList = new List<TriggeredEntry>();

        public Event()
        {
            mId = ++msNextId;
        }

        /// <summary>
        /// An event of an action (its start, end or a time event).
        /// </summary>
        public Event(Action owner)
        {
            mId = ++msNextId;
        }

        public int Id
        {
            get { return mId; }
        }

        /// <summary>
        /// The action starts once every event it is hung on has happened. Hanging it on an event
        /// that has already happened counts on the next frame, so the rest of the tree can still
        /// be built before it runs.
        /// </summary>
        public void AddTriggeredAction(Action action)
        {
            AddTriggeredAction(action, 0f, true);
        }

        public void AddTriggeredAction(Action action, float delay, bool effectByTimeScale)
        {
            if (action == null)
            {
                return;
            }
            TriggeredEntry entry = new TriggeredEntry();
            entry.action = action;
            entry.delay = delay;
            entry.effectByTimeScale = effectByTimeScale;
            mTriggeredList.Add(entry);
            action.AddTriggerEvent(this);
            if (mHappened)
            {
                Timer.Instance.StartDelay(delay, effectByTimeScale, onDelayedTrigger, entry);
            }
        }

        /// <summary>
        /// Makes the event happen; a second call does nothing.
        /// </summary>
        public void Happen()
        {
            if (mHappened)
            {
                return;
            }
            mHappened = true;
            // Copied, since a triggered action may hang more actions on this event.
            TriggeredEntry[] entries = mTriggeredList.ToArray();
            foreach (TriggeredEntry entry in entries)
            {
                if (entry.delay > 0f)
                {
                    Timer.Instance.StartDelay(entry.delay, entry.effectByTimeScale, onDelayedTrigger, entry);
                }
                else
                {
                    entry.action.OnTriggerEventHappen(this);
                }
            }
        }

        private void onDelayedTrigger(object userData)
        {
            TriggeredEntry entry = (TriggeredEntry)userData;
            entry.action.OnTriggerEventHappen(this);
        }
    }
}
