/*
 * Pairs a byte refresh with an unsigned version.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampGrainInfo
    {
        public byte refresh;
        public uint version;
    }
}
