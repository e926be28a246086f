/*
 * One hero fashion entry: dwPrimaryKey, dwFashionHeroId, a byForeverFlag byte, dwTimeRemain, and
 * vecCost and vecItemCost lists of IDCCampRes that start empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class sHeroFashionInfo
    {
        public uint dwPrimaryKey;
        public uint dwFashionHeroId;
        public byte byForeverFlag;
        public uint dwTimeRemain;
        public List<IDCCampRes> vecCost = new List<IDCCampRes>();
        public List<IDCCampRes> vecItemCost = new List<IDCCampRes>();
    }
}
