/*
 * Holds a single unsigned cityid.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleOnePointData
    {
        public uint cityid;
    }
}
