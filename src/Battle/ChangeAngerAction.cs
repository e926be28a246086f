using SanGuo.Battle;

namespace Battle
{
    /// <summary>
    /// Shows an actor's new rage on its bar (and the skill-ready glow), and tells the hero skill
    /// panel about the rage of the player's heroes.
    /// </summary>
    public class ChangeAngerAction : HudAction
    {
        public int actorId;
        public UnitEX unitEx;
        public int angerCount;
        public float angerPercent;
        public bool showAngerSkillReadyEffect;
        public bool effect;

        public ChangeAngerAction()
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
                battleHudSys.SetAngryCount(actorId, angerPercent, effect, showAngerSkillReadyEffect);
            }
            if (unitEx != null && unitEx.isSelf && HeroSkillMgr.Instance != null)
            {
                HeroSkillMgr.Instance.SetAngerValue(unitEx.uid, angerPercent);
                HeroSkillMgr.Instance.SetAnger(unitEx.uid, showAngerSkillReadyEffect);
            }
        }
    }
}
