/*
 * Pairs a ushort campId with an unsigned version.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampScores
    {
        public ushort campId;
        public uint version;
    }
}
