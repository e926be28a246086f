/*
 * Holds role and hero experience as uints plus two separate NGTPVEDrop lists, drops and coinDrops,
 * both starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGPVEDropItem
    {
        public uint role_exp;
        public uint hero_exp;
        public List<NGTPVEDrop> drops = new List<NGTPVEDrop>();
        public List<NGTPVEDrop> coinDrops = new List<NGTPVEDrop>();
    }
}
