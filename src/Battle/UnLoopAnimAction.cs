/*
 * Runs one animation as a battle action: AddTimeEvent hands the animation's hit times to the base
 * class, onDoAction starts the clip with onAnimFinish as its callback, and that callback raises
 * the end event.
 */
namespace Battle
{
    /// <summary>
    /// Plays an animation once on an actor (cross-faded over fadeLength when isCross) and ends when
    /// the actor reports it finished; looping or missing animations end at once. The hit moments
    /// of the animation (AtkHit1, AtkHit2, ...) are its time events.
    /// </summary>
    public class UnLoopAnimAction : Action
    {
        public int actorId;
        public string anim;
        public bool isCross;
        public float fadeLength;
        public bool canBeInterrupted = true;

        public UnLoopAnimAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            // Returning false keeps the action open until the end event is raised, either by
            // onAnimFinish or by the null-scene branch of onDoAction.
            return false;
        }

        protected override void AddTimeEvent(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys == null)
            {
                return;
            }
            // A null array and null entries are skipped, so an animation without hits adds no time
            // events.
            AtkTimeEvent[] timeEventArr = battleSceneSys.GetActorAtkAnimTimeEventArr(actorId, anim);
            if (timeEventArr != null)
            {
                foreach (AtkTimeEvent timeEvent in timeEventArr)
                {
                    if (timeEvent != null)
                    {
                        ChangeDelayActionTime(timeEvent.eventId, timeEvent.timeSinceStart);
                    }
                }
            }
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys == null)
            {
                // With no scene system nothing can play and no finish callback would come, so the
                // action ends at once.
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            if (isCross)
            {
                battleSceneSys.CrossActorAnim(actorId, anim, fadeLength, canBeInterrupted, onAnimFinish);
            }
            else
            {
                battleSceneSys.PlayActorAnim(actorId, anim, canBeInterrupted, onAnimFinish);
            }
        }

        protected override void onStop(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys != null)
            {
                battleSceneSys.StopActorAnim(actorId);
            }
        }

        void onAnimFinish(int finishedActorId, string finishedAnim)
        {
            // The actor id and animation name passed in are not checked; any finish callback ends
            // this action.
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
