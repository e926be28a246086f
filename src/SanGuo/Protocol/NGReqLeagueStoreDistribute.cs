/*
 * Holds three uint fields: dwGoodsCount, dwGoodsId and dwUserId, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueStoreDistribute
    {
        public uint dwGoodsCount;
        public uint dwGoodsId;
        public uint dwUserId;
    }
}
