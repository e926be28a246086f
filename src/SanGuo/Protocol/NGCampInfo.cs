/*
 * Holds a ushort camp id with unsigned role count and score.
 */
namespace SanGuo.Protocol
{
    public class NGCampInfo
    {
        public ushort campId;
        public uint roleCount;
        public uint score;
    }
}
