/*
 * Holds two lists created empty: NGPVEDropItem entries in dropList and NGBattleHero entries in
 * herosInfo.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPVESweepDrop
    {
        public List<NGPVEDropItem> dropList = new List<NGPVEDropItem>();
        public List<NGBattleHero> herosInfo = new List<NGBattleHero>();
    }
}
