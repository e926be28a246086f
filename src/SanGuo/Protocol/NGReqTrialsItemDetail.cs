/*
 * Holds a single ulong unEnemyUserID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqTrialsItemDetail
    {
        public ulong unEnemyUserID;
    }
}
