/*
 * A tid and count pair, both uint, zero until set.
 */
namespace SanGuo.Protocol
{
    public class NGTMailAttach
    {
        public uint tid;
        public uint count;
    }
}
