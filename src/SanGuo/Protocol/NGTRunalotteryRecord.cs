/*
 * Byte pos, uint type and ushort count, so count tops out at 65535.
 */
namespace SanGuo.Protocol
{
    public class NGTRunalotteryRecord
    {
        public byte pos;
        public uint type;
        public ushort count;
    }
}
