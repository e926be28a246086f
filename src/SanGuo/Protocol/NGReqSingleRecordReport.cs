/*
 * Holds a single ulong reportID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqSingleRecordReport
    {
        public ulong reportID;
    }
}
