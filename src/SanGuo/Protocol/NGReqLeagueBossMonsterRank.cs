/*
 * Holds one byte nType, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueBossMonsterRank
    {
        public byte nType;
    }
}
