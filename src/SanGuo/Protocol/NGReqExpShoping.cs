/*
 * Holds two uint fields, count and unItemID, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqExpShoping
    {
        public uint count;
        public uint unItemID;
    }
}
