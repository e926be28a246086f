/*
 * Holds a ushort count, limited to 0–65535, and a uint tid.
 */
namespace SanGuo.Protocol
{
    public class NGReqUseItem
    {
        public ushort count;
        public uint tid;
    }
}
