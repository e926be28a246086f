using SanGuo.Battle;

namespace Battle
{
    /**
     * 攻前动作
     */
    public class PreWholeAtkStage
    {
        public PreWholeAtkStage()
        {
        }

        /// <summary>
        /// Tells the hero skill panel that one of the player's heroes starts its turn (a rage skill
        /// shows as released). The turn then goes on from rootEvt.
        /// </summary>
        public Event GenerateActionTree(Event rootEvt, WholeAttackInfo wholeAtkInfo)
        {
            UnitEX attacker = wholeAtkInfo.firstAttackerUnit;
            if (attacker.isSelf && HeroSkillMgr.Instance != null
                && (attacker.unitType == UnitEX.UnitType.Hero || attacker.unitType == UnitEX.UnitType.Npc))
            {
                HeroSkillMgr.Instance.NotifyHeroStartSkill(attacker.uid, wholeAtkInfo.firstAtk.type);
            }
            return rootEvt;
        }
    }
}
