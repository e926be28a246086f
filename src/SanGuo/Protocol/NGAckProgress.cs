/*
 * Holds three uint fields and two byte fields, join and mode.
 */
namespace SanGuo.Protocol
{
    public class NGAckProgress
    {
        public uint state;
        public uint openTime;
        public byte join;
        public byte mode;
        public uint loop;
    }
}
