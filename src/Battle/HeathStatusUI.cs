using SanGuo.Battle;

namespace Battle
{
    /// <summary>
    /// Switches the HUD of a unit between dead and alive: a dying unit loses its buff icons and
    /// bar and its hero skill is marked dead; a revived one gets its bar back.
    /// </summary>
    public class HeathStatusUI : HudAction
    {
        private UnitEX mUnitEx;
        private bool mIsDie;

        public HeathStatusUI(UnitEX unitEx, bool isDie)
        {
            mUnitEx = unitEx;
            mIsDie = isDie;
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            int actorId = (int)mUnitEx.uid;
            if (battleHudSys != null && battleHudSys.IsOneBloodHudInUsing(actorId))
            {
                if (mIsDie)
                {
                    battleHudSys.ClearBuffIcon(actorId);
                }
                battleHudSys.SetBloodAngryHudActive(actorId, !mIsDie, true);
            }
            if (mUnitEx.isSelf && HeroSkillMgr.Instance != null)
            {
                HeroSkillMgr.Instance.SetDeath(mUnitEx.uid, mIsDie);
            }
        }
    }
}
