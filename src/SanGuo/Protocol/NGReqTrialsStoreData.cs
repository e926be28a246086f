/*
 * Holds a single ulong unUserID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqTrialsStoreData
    {
        public ulong unUserID;
    }
}
