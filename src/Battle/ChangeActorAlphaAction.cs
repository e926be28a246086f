/*
 * Asks the scene system to fade one actor and ends only when the fade callback fires, so actions
 * hung on its end event wait for the fade.
 */
namespace Battle
{
    /// <summary>
    /// Fades an actor to destAlpha over timeSpan seconds.
    /// </summary>
    public class ChangeActorAlphaAction : SceneAction
    {
        public int actorId;
        public float destAlpha;
        public float timeSpan;

        public ChangeActorAlphaAction()
        {
        }

        /// <summary>
        /// False because the end comes later from onAlphaFinish.
        /// </summary>
        protected override bool IsImmediateEnd()
        {
            return false;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // With no scene system there is nothing to fade, so the end is raised at once and
            // waiting actions still run.
            if (battleSceneSys == null)
            {
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            battleSceneSys.ChangeActorAlpha(actorId, destAlpha, timeSpan, onAlphaFinish);
        }

        void onAlphaFinish(int finishedActorId)
        {
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
