/*
 * Holds a single uint unGearID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetOnlineReward
    {
        public uint unGearID;
    }
}
