/*
 * Holds four uint fields: uid, unLayer, unMonsterID and unType, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetStarBattleReport
    {
        public uint uid;
        public uint unLayer;
        public uint unMonsterID;
        public uint unType;
    }
}
