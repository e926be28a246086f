using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Everything a battle needs loaded before it starts: actor models, mounts and effects.
    /// </summary>
    public class BattleSceneResInfo
    {
        public List<string> battleActorResInfoList = new List<string>();
        public List<string> mountResIdList = new List<string>();
        public List<BattleEffectResInfo> battleEffectResInfoList = new List<BattleEffectResInfo>();
    }
}
