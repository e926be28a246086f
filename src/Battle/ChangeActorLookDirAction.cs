/*
 * Works out a point for one actor to face and has the scene system turn it there. The end event is
 * raised by the turn callback, or at once when there is no scene system or no target actor.
 * UseActorId faces the average position of the listed actors. FaceCamera faces the battle camera's
 * position. Any other mode faces a point one forward step of the given camp away from the actor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Turns an actor: to the forward of a camp, towards the middle of other actors, or to the
    /// camera. Ends when the turn is done.
    /// </summary>
    public class ChangeActorLookDirAction : SceneAction
    {
        public int actorId;
        public bool isInstant;
        public ChangeActorDirMode changeActorDirMode;
        public Camp campThatUsedItsForward;
        public List<int> destActorIdList = new List<int>();

        public ChangeActorLookDirAction()
        {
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
            Vector3 actorPos = battleSceneSys.GetActorPos(actorId);
            Vector3 destPos;
            switch (changeActorDirMode)
            {
                case ChangeActorDirMode.UseActorId:
                    // An empty list would divide by zero, so the action ends without turning.
                    if (destActorIdList.Count == 0)
                    {
                        NotifyActionEventHappen(GetEndEvent());
                        return;
                    }
                    destPos = Vector3.zero;
                    foreach (int destActorId in destActorIdList)
                    {
                        destPos += battleSceneSys.GetActorPos(destActorId);
                    }
                    // The mean of the positions; for example, actors at (0,0,0) and (4,0,2) give
                    // (2,0,1).
                    destPos /= destActorIdList.Count;
                    break;
                case ChangeActorDirMode.FaceCamera:
                    destPos = battleSceneSys.battleCamera.camera.transform.position;
                    break;
                default:
                    destPos = actorPos + battleSceneSys.GetCampForward(campThatUsedItsForward);
                    break;
            }
            // Only the turn on the ground counts.
            destPos.y = actorPos.y;
            battleSceneSys.ChangeLookDirection(actorId, destPos, isInstant, false, 0f, onLookDirFinish);
        }

        /// <summary>
        /// Cancels the actor's turn when the action is stopped.
        /// </summary>
        protected override void onStop(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys != null)
            {
                battleSceneSys.StopChangingLookDirection(actorId);
            }
        }

        void onLookDirFinish(int finishedActorId)
        {
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
