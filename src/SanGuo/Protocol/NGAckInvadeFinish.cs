/*
 * Holds a byte win and a uint line, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckInvadeFinish
    {
        public byte win;
        public uint line;
    }
}
