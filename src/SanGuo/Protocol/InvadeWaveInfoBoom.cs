/*
 * Holds waveid and line, the pair InvadeWaveInfo also carries, declared in reverse order.
 */
namespace SanGuo.Protocol
{
    public class InvadeWaveInfoBoom
    {
        public uint waveid;
        public uint line;
    }
}
