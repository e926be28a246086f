/*
 * Holds a single uint tid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqUnMount
    {
        public uint tid;
    }
}
