using System.Collections.Generic;
using SanGuo.Battle;

namespace Battle
{
    /// <summary>
    /// Data for one whole turn: the first attack and its attacker, one AttackInfo per attack
    /// (nested mass damage excluded), and whether any of them uses the close-up camera.
    /// </summary>
    public class WholeAttackInfo
    {
        public BattleAction battleAction;
        public Dictionary<uint, UnitEX> unitDic;

        public Attack firstAtk;
        public UnitEX firstAttackerUnit;
        public List<AttackInfo> atkInfoList;
        public bool hasSpecialCam;
    }
}
