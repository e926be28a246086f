/*
 * Holds bettype, uiddst and uidsrc, all uint fields that are zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckBetChange
    {
        public uint bettype;
        public uint uiddst;
        public uint uidsrc;
    }
}
