using System.Collections.Generic;

namespace SanGuo.Battle
{
    /// <summary>
    /// Totals per unit id over a battle: HP taken from others (atk), HP lost (hurt) and HP given
    /// back (heal).
    /// </summary>
    public class Stats
    {
        public Dictionary<uint, int> atk = new Dictionary<uint, int>();
        public Dictionary<uint, int> hurt = new Dictionary<uint, int>();
        public Dictionary<uint, int> heal = new Dictionary<uint, int>();

        public static void Add(Dictionary<uint, int> dic, uint unit, int value)
        {
            int old;
            dic.TryGetValue(unit, out old);
            dic[unit] = old + value;
        }
    }
}
