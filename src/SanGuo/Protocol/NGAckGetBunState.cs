/*
 * Holds two uint fields, bunStateAM and bunStatePM, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckGetBunState
    {
        public uint bunStateAM;
        public uint bunStatePM;
    }
}
