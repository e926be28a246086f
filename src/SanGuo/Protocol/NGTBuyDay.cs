/*
 * Holds two uint fields, count and taskID, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGTBuyDay
    {
        public uint count;
        public uint taskID;
    }
}
