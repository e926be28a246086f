/*
 * Pairs a byte costType with an unsigned roleId.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampGrainRob
    {
        public byte costType;
        public uint roleId;
    }
}
