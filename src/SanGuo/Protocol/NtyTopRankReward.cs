/*
 * Four uint fields: zoneId, rank, diamond and promotionDiamond.
 */
namespace SanGuo.Protocol
{
    public class NtyTopRankReward
    {
        public uint zoneId;
        public uint rank;
        public uint diamond;
        public uint promotionDiamond;
    }
}
