/*
 * Groups a battle type and a byte star with three lists that start empty, holding
 * NGBattleCurrency, NGBattleHero and NGBattleItem entries, the three small classes defined
 * alongside it.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGBattleNotify
    {
        public uint battleType;
        public List<NGBattleCurrency> currencysInfo = new List<NGBattleCurrency>();
        public List<NGBattleHero> herosInfo = new List<NGBattleHero>();
        public List<NGBattleItem> itemsInfo = new List<NGBattleItem>();
        public byte star;
    }
}
