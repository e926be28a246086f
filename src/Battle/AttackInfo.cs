/*
 * Carries the data derived from one Attack record that the stage builders read while chaining
 * their actions. It also holds the numbered placeholder actions that let separate stages join to
 * each other.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using SanGuo.DB;

namespace Battle
{
	public class AttackInfo
	{
		public BattleAction battleAction;
		public Dictionary<uint, UnitEX> unitDic;
		
		public Attack atk;
		public UnitEX attackerUnit;
		public Dictionary<uint, List<Damage>> destUnitDamageListDic;
		public int destUnitCount;
		public UnitEX[] destUnitExArr;
		
		public int skillId;
		public Skill skill;
		
		public Dictionary<uint, List<PassiveEffect>> passiveEffectListDic;
		
		public bool specialCamera;
		
		public Dictionary<int, EmptyAction> globalEvtActionDic;
		
		public int camId;
		
		public uint braveSkillElemId;
		
		public List<Attack> nestedAtkList;
		
		public bool isLastCounterAtk;
	}
}
