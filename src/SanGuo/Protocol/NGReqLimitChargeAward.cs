/*
 * Holds a single uint dwID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqLimitChargeAward
    {
        public uint dwID;
    }
}
