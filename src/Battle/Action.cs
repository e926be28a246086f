using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// One step of a battle action tree. It starts once every event it is hung on has happened:
    /// its start event happens, onDoAction runs and, for an immediate action, its end event
    /// follows at once; otherwise the action reports its end itself. Named time events happen
    /// the set time after the start; any still waiting happen when the action ends.
    /// </summary>
    public abstract class Action
    {
        private static List<Action> msRunningActionList = new List<Action>();

        private Event mStartEvent;
        private Event mEndEvent;
        private Dictionary<string, Event> mTimeEventDic;
        private Dictionary<string, float> mDelayActionTimeDic;
        private List<int> mTimeEventDelayIdList;
        private int mTriggerEventCount;
        private int mHappenedTriggerEventCount;
        private bool mStarted;
        private bool mEnded;

        protected Action()
        {
            mStartEvent = new Event(this);
            mEndEvent = new Event(this);
        }

        /// <summary>
        /// Set while the action waits on a callback from outside the tree (a fade, a scene load).
        /// </summary>
        public bool HasDelay { get; set; }

        private bool IsRunning
        {
            get { return mStarted && !mEnded; }
        }

        public Event GetStartEvent()
        {
            return mStartEvent;
        }

        public Event GetEndEvent()
        {
            return mEndEvent;
        }

        public Event GetTimeEvent(string eventId)
        {
            if (mTimeEventDic == null)
            {
                mTimeEventDic = new Dictionary<string, Event>();
            }
            Event evt;
            if (!mTimeEventDic.TryGetValue(eventId, out evt))
            {
                evt = new Event(this);
                mTimeEventDic.Add(eventId, evt);
            }
            return evt;
        }

        /// <summary>
        /// Sets when the named time event happens, in seconds after the start.
        /// </summary>
        protected void ChangeDelayActionTime(string eventId, float time)
        {
            if (mDelayActionTimeDic == null)
            {
                mDelayActionTimeDic = new Dictionary<string, float>();
            }
            mDelayActionTimeDic[eventId] = time;
        }

        protected virtual bool IsImmediateEnd()
        {
            return true;
        }

        protected virtual void AddTimeEvent(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
        }

        protected virtual void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
        }

        protected virtual void onStop(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
        }

        /// <summary>
        /// Callback for outside work the action waited on; clears HasDelay.
        /// </summary>
        public void ActionDelegate<T>(T callbackArg)
        {
            HasDelay = false;
        }

        internal void AddTriggerEvent(Event evt)
        {
            mTriggerEventCount++;
        }

        internal void OnTriggerEventHappen(Event evt)
        {
            if (mStarted)
            {
                return;
            }
            mHappenedTriggerEventCount++;
            if (mHappenedTriggerEventCount >= mTriggerEventCount)
            {
                DoAction();
            }
        }

        /// <summary>
        /// Runs the action now, whatever events it waits on.
        /// </summary>
        public void DoAction()
        {
            if (mStarted)
            {
                return;
            }
            mStarted = true;
            msRunningActionList.Add(this);

            BattleSceneSys battleSceneSys = null;
            BattleHudSys battleHudSys = null;
            if (InterCmdCtrl.sInstance != null)
            {
                battleSceneSys = InterCmdCtrl.sInstance.mBattleSceneSys;
                battleHudSys = InterCmdCtrl.sInstance.mBattleHudSys;
            }

            try
            {
                AddTimeEvent(battleSceneSys, battleHudSys);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError(GetType().Name + ": " + ex);
            }
            NotifyActionEventHappen(mStartEvent);
            if (mDelayActionTimeDic != null)
            {
                mTimeEventDelayIdList = new List<int>();
                foreach (KeyValuePair<string, float> kv in mDelayActionTimeDic)
                {
                    mTimeEventDelayIdList.Add(Timer.Instance.StartDelay(kv.Value, true, onTimeEventDelay, kv.Key));
                }
            }
            bool immediateEnd = true;
            try
            {
                onDoAction(battleSceneSys, battleHudSys);
                immediateEnd = IsImmediateEnd();
            }
            catch (System.Exception ex)
            {
                // A step that fails is ended, so the tree behind it goes on.
                UnityEngine.Debug.LogError(GetType().Name + ": " + ex);
            }
            if (immediateEnd)
            {
                NotifyActionEventHappen(mEndEvent);
            }
        }

        private void onTimeEventDelay(object userData)
        {
            if (!mEnded)
            {
                GetTimeEvent((string)userData).Happen();
            }
        }

        protected void NotifyActionEventHappen(Event evt)
        {
            if (evt == mEndEvent)
            {
                if (mEnded)
                {
                    return;
                }
                mEnded = true;
                msRunningActionList.Remove(this);
                FinishTimeEvents();
            }
            evt.Happen();
        }

        /// <summary>
        /// Time events still waiting happen before the end, in the order of their times.
        /// </summary>
        private void FinishTimeEvents()
        {
            if (mTimeEventDelayIdList != null)
            {
                foreach (int id in mTimeEventDelayIdList)
                {
                    Timer.Instance.StopDelay(id, false);
                }
                mTimeEventDelayIdList = null;
            }
            if (mTimeEventDic == null)
            {
                return;
            }
            List<KeyValuePair<string, Event>> waiting = new List<KeyValuePair<string, Event>>(mTimeEventDic);
            waiting.Sort((a, b) => GetDelayActionTime(a.Key).CompareTo(GetDelayActionTime(b.Key)));
            foreach (KeyValuePair<string, Event> kv in waiting)
            {
                kv.Value.Happen();
            }
        }

        private float GetDelayActionTime(string eventId)
        {
            float time;
            if (mDelayActionTimeDic != null && mDelayActionTimeDic.TryGetValue(eventId, out time))
            {
                return time;
            }
            return float.MaxValue;
        }

        /// <summary>
        /// Stops a running action: onStop lets it drop its tween or callback, then its end event
        /// happens so the tree behind it is not left waiting.
        /// </summary>
        private void Stop(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (!IsRunning)
            {
                return;
            }
            onStop(battleSceneSys, battleHudSys);
            HasDelay = false;
            NotifyActionEventHappen(mEndEvent);
        }

        /// <summary>
        /// Stops every running action, for a skip to the end or when the battle is left.
        /// </summary>
        public static void StopAllRunningActions(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            while (msRunningActionList.Count > 0)
            {
                Action action = msRunningActionList[0];
                action.Stop(battleSceneSys, battleHudSys);
                msRunningActionList.Remove(action);
            }
        }
    }
}
