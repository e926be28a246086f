namespace Battle
{
    /// <summary>
    /// Sets the absorb-shield bar of an actor to a fraction of its max HP.
    /// </summary>
    public class AttachHPAbsorbAction : HudAction
    {
        public int mActorID;
        public float mPercent;

        public AttachHPAbsorbAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleHudSys != null && battleHudSys.IsOneBloodHudInUsing(mActorID))
            {
                battleHudSys.AttachHPAbsorb(mActorID, mPercent);
            }
        }
    }
}
