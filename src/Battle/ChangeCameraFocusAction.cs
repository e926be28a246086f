using System;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Close-up step: turns the camera to look at the attacker, the targets, a team centre or the
    /// scene centre, over changeTime seconds (at once when isInstant). The attack fills in the
    /// actor ids of the template step.
    /// </summary>
    [Serializable]
    public class ChangeCameraFocusAction : SceneAction
    {
        public CameraFocusEntity cameraFocusEntity;
        public FixedPosition dummyPoint;
        public float heightOffset;
        public bool isInstant;
        public float changeTime;
        public BattleCameraChangeFocusMode changeMode;

        [NonSerialized]
        public List<int> focusActorIdList = new List<int>();
        [NonSerialized]
        public int attackerId;
        [NonSerialized]
        public string atkAnim;

        public ChangeCameraFocusAction()
        {
        }

        public ChangeCameraFocusAction Clone()
        {
            ChangeCameraFocusAction action = new ChangeCameraFocusAction();
            action.cameraFocusEntity = cameraFocusEntity;
            action.dummyPoint = dummyPoint;
            action.heightOffset = heightOffset;
            action.isInstant = isInstant;
            action.changeTime = changeTime;
            action.changeMode = changeMode;
            return action;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys == null)
            {
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            battleSceneSys.ChangeCameraFocus(cameraFocusEntity, dummyPoint, heightOffset, focusActorIdList, attackerId, atkAnim, isInstant, changeTime, changeMode, onFocusFinish);
        }

        void onFocusFinish()
        {
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
