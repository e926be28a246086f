using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A close-up camera template (one child of the BattleCameraCfg prefab, named by its camera
    /// id). Each step is a camera action that starts, after its delay, once the attack reaches
    /// the shared hook startAfter (a GlobalEvent, the keys of AttackInfo.globalEvtActionDic); a
    /// step may also hold up the hook endEvent until it is done.
    /// CloneAllAction makes fresh actions from the steps for one attack, which the attack then
    /// fills with its actors.
    /// </summary>
    public class CameraCfg : MonoBehaviour
    {
        public enum StepType
        {
            ChangeFocus,
            ChangePosition,
            ChangeTrace,
            ExitSpecialMode,
        }

        [Serializable]
        public class StepCfg
        {
            public StepType type;
            public GlobalEvent startAfter;
            public float delay;
            public bool holdsEndEvent;
            public GlobalEvent endEvent;
            public ChangeCameraFocusAction focus;
            public ChangeCameraPositionAction position;
            public ChangeCameraTraceAction trace;
        }

        public class EventInfo
        {
            public GlobalEvent globalEvent;
        }

        /// <summary>
        /// An event of a cloned step, and the hook it holds up.
        /// </summary>
        public class EventDesc
        {
            public Event evt;
            public EventInfo evtInfo;
        }

        public int transparentMaskId;
        public List<StepCfg> stepList = new List<StepCfg>();

        private List<ChangeCameraFocusAction> mFocusActionList = new List<ChangeCameraFocusAction>();
        private List<ChangeCameraPositionAction> mPositionActionList = new List<ChangeCameraPositionAction>();
        private List<ChangeCameraTraceAction> mTraceActionList = new List<ChangeCameraTraceAction>();
        private List<EnterOrExitCameraSpecialModeAction> mExitCamActionList = new List<EnterOrExitCameraSpecialModeAction>();
        private List<EventDesc> mEndEvtDescList = new List<EventDesc>();
        private Dictionary<int, EmptyAction> mRootEmptyAcDic = new Dictionary<int, EmptyAction>();

        public void CloneAllAction()
        {
            mFocusActionList = new List<ChangeCameraFocusAction>();
            mPositionActionList = new List<ChangeCameraPositionAction>();
            mTraceActionList = new List<ChangeCameraTraceAction>();
            mExitCamActionList = new List<EnterOrExitCameraSpecialModeAction>();
            mEndEvtDescList = new List<EventDesc>();
            mRootEmptyAcDic = new Dictionary<int, EmptyAction>();

            foreach (StepCfg step in stepList)
            {
                Action action;
                switch (step.type)
                {
                    case StepType.ChangeFocus:
                        ChangeCameraFocusAction focusAc = step.focus.Clone();
                        mFocusActionList.Add(focusAc);
                        action = focusAc;
                        break;
                    case StepType.ChangePosition:
                        ChangeCameraPositionAction positionAc = step.position.Clone();
                        mPositionActionList.Add(positionAc);
                        action = positionAc;
                        break;
                    case StepType.ChangeTrace:
                        ChangeCameraTraceAction traceAc = step.trace.Clone();
                        mTraceActionList.Add(traceAc);
                        action = traceAc;
                        break;
                    default:
                        EnterOrExitCameraSpecialModeAction exitAc = new EnterOrExitCameraSpecialModeAction();
                        exitAc.enter = false;
                        exitAc.transparentMarkId = transparentMaskId;
                        mExitCamActionList.Add(exitAc);
                        action = exitAc;
                        break;
                }

                EmptyAction rootAc;
                if (!mRootEmptyAcDic.TryGetValue((int)step.startAfter, out rootAc))
                {
                    rootAc = new EmptyAction();
                    mRootEmptyAcDic.Add((int)step.startAfter, rootAc);
                }
                rootAc.GetEndEvent().AddTriggeredAction(action, step.delay, true);

                if (step.holdsEndEvent)
                {
                    EventDesc desc = new EventDesc();
                    desc.evt = action.GetEndEvent();
                    desc.evtInfo = new EventInfo();
                    desc.evtInfo.globalEvent = step.endEvent;
                    mEndEvtDescList.Add(desc);
                }
            }
        }

        public List<ChangeCameraFocusAction> GetChangeCamFocusActionList()
        {
            return mFocusActionList;
        }

        public List<ChangeCameraPositionAction> GetChangeCamPositionActionList()
        {
            return mPositionActionList;
        }

        public List<ChangeCameraTraceAction> GetChangeCamTraceActionList()
        {
            return mTraceActionList;
        }

        public List<EnterOrExitCameraSpecialModeAction> GetExitCamActionList()
        {
            return mExitCamActionList;
        }

        public List<EventDesc> GetEndEvtDescList()
        {
            return mEndEvtDescList;
        }

        /// <summary>
        /// Per hook, the join the cloned steps hang on; it starts when that hook ends.
        /// </summary>
        public Dictionary<int, EmptyAction> GetRootEmptyAcDic()
        {
            return mRootEmptyAcDic;
        }
    }
}
