namespace Battle
{
    /// <summary>
    /// Marks an actor as dying, so it no longer plays other animations.
    /// </summary>
    public class ChangeActorToDieStatusAction : SceneAction
    {
        public int actorId;

        public ChangeActorToDieStatusAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys != null)
            {
                battleSceneSys.ChangeActorToDieStatus(actorId);
            }
        }
    }
}
