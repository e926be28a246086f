/*
 * Makes the camera follow the chosen entity and ends at once, since the following goes on after
 * the action. Clone copies only the serialized template fields. traceActorId stays 0 for the
 * attack to set on the copy.
 */
using System;

namespace Battle
{
    /// <summary>
    /// Close-up step: makes the camera follow an entity (the attacker) from now on.
    /// </summary>
    [Serializable]
    public class ChangeCameraTraceAction : SceneAction
    {
        public CameraTraceEntity camTraceEnt;
        public bool traceBip;

        [NonSerialized]
        public int traceActorId;

        public ChangeCameraTraceAction()
        {
        }

        public ChangeCameraTraceAction Clone()
        {
            ChangeCameraTraceAction action = new ChangeCameraTraceAction();
            action.camTraceEnt = camTraceEnt;
            action.traceBip = traceBip;
            return action;
        }

        protected override bool IsImmediateEnd()
        {
            // True because no callback is passed, so nothing here would raise the end event later.
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys != null)
            {
                battleSceneSys.ChangeCameraTrace(camTraceEnt, traceBip, traceActorId);
            }
        }
    }
}
