/*
 * Holds a uint monsterID and heros, a HeroHP list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckMonsterDetail
    {
        public uint monsterID;
        public List<HeroHP> heros = new List<HeroHP>();
    }
}
