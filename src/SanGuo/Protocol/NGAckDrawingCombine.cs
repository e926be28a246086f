/*
 * Holds one uint drawid, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class NGAckDrawingCombine
    {
        public uint drawid;
    }
}
