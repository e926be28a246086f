/*
 * Holds a single uint unActID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetActiveFightStarList
    {
        public uint unActID;
    }
}
