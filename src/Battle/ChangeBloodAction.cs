namespace Battle
{
    /// <summary>
    /// Sets an actor's HP bar (and absorb bar) to the given fractions of max HP.
    /// </summary>
    public class ChangeBloodAction : HudAction
    {
        public int actorId;
        public float percent;
        public float HPAbsorbPercent;
        public bool hasEffect;

        public ChangeBloodAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleHudSys != null && battleHudSys.IsOneBloodHudInUsing(actorId))
            {
                battleHudSys.SetBloodHudPercent(actorId, percent, HPAbsorbPercent, hasEffect);
            }
        }
    }
}
