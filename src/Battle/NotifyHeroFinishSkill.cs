using SanGuo.Battle;

namespace Battle
{
    /// <summary>
    /// Tells the hero skill panel that a hero of the player has finished its attack.
    /// </summary>
    public class NotifyHeroFinishSkill : HudAction
    {
        public uint mUID;
        public Attack.eType mType;

        public NotifyHeroFinishSkill()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (HeroSkillMgr.Instance != null)
            {
                HeroSkillMgr.Instance.NotifyHeroFinishSkill(mUID, mType);
            }
        }
    }
}
