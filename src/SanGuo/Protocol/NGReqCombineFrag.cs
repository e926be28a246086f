/*
 * Pairs unsigned tid and count values.
 */
namespace SanGuo.Protocol
{
    public class NGReqCombineFrag
    {
        public uint tid;
        public uint count;
    }
}
