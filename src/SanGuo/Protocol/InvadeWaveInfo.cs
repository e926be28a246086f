/*
 * Holds four uint fields, line, waveid, borntime and alivecount, all zero by default.
 */
namespace SanGuo.Protocol
{
    public class InvadeWaveInfo
    {
        public uint line;
        public uint waveid;
        public uint borntime;
        public uint alivecount;
    }
}
