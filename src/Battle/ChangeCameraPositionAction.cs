/*
 * Camera step that copies its point list for each attack from the template and, when run, hands
 * the list to the scene system's camera move, ending through that move's finish callback.
 */
using System;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Close-up step: moves the camera through points given relative to the attacker, the targets
    /// or a team. Ends when the move is done.
    /// </summary>
    [Serializable]
    public class ChangeCameraPositionAction : SceneAction
    {
        public List<RelativeAnimCurvePos> relativePosList = new List<RelativeAnimCurvePos>();

        public ChangeCameraPositionAction()
        {
        }

        public ChangeCameraPositionAction Clone()
        {
            ChangeCameraPositionAction action = new ChangeCameraPositionAction();
            foreach (RelativeAnimCurvePos pos in relativePosList)
            {
                // The clone gets its own list filled through each point's Clone, so adding to or
                // removing from one attack's list leaves the template step untouched.
                action.relativePosList.Add(pos.Clone());
            }
            return action;
        }

        protected override bool IsImmediateEnd()
        {
            // False keeps the action open until onMoveFinish raises its end event.
            return false;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys == null)
            {
                // With no scene system, the end event is raised at once so later steps and held
                // hooks still go on.
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            battleSceneSys.ModifyAndExecuteCameraMoveAnim(relativePosList, onMoveFinish);
        }

        void onMoveFinish()
        {
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
