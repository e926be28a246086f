/*
 * Holds a single uint count, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqPullOfflinePersons
    {
        public uint count;
    }
}
