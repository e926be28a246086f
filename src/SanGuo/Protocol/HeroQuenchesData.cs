/*
 * Pairs a uint hero with an EquipQuenchesData list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class HeroQuenchesData
    {
        public uint hero;
        public List<EquipQuenchesData> quencheDatas = new List<EquipQuenchesData>();
    }
}
