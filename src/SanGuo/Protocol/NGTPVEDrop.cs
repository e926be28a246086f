/*
 * A tid and count pair; NGPVEDropItem serializes lists of these.
 */
namespace SanGuo.Protocol
{
    public class NGTPVEDrop
    {
        public uint tid;
        public uint count;
    }
}
