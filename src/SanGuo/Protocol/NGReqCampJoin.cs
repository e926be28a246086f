/*
 * Pairs a ushort campId with a byte flag.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampJoin
    {
        public ushort campId;
        public byte flag;
    }
}
