/*
 * Pairs dwHeroId with two lists, sHeroFashionInfo and SFashionHas, each created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFashionBuyInfo
    {
        public uint dwHeroId;
        public List<sHeroFashionInfo> vecHeroFashionInfo = new List<sHeroFashionInfo>();
        public List<SFashionHas> vecFashionHas = new List<SFashionHas>();
    }
}
