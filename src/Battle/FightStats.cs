using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Statistics of a battle for the result windows: one entry per unit of each side, with the
    /// HP it took from others (atk), lost (hurt) and healed (heal).
    /// </summary>
    public class FightStats
    {
        public class UnitStats
        {
            public uint uid;
            public uint tid;
            public long atk;
            public long hurt;
            public long heal;
        }

        public List<UnitStats> selfUnitStatsList = new List<UnitStats>();
        public List<UnitStats> enemyUnitStatsList = new List<UnitStats>();
    }
}
