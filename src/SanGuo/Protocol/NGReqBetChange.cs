/*
 * Holds bettype, uiddst and uidsrc as unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGReqBetChange
    {
        public uint bettype;
        public uint uiddst;
        public uint uidsrc;
    }
}
