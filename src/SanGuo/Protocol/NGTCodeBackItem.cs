/*
 * Holds two uint fields, tid and count, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGTCodeBackItem
    {
        public uint tid;
        public uint count;
    }
}
