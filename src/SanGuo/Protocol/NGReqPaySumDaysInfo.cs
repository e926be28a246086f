/*
 * Holds a single uint type, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqPaySumDaysInfo
    {
        public uint type;
    }
}
