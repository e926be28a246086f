/*
 * Carries one unsigned drawid.
 */
namespace SanGuo.Protocol
{
    public class NGReqDrawingCombine
    {
        public uint drawid;
    }
}
