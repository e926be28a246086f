/*
 * Holds seven uint fields, from coinSum to oposition, and no collections.
 */
namespace SanGuo.Protocol
{
    public class NGAckLeagueDonate
    {
        public uint coinSum;
        public uint exp;
        public uint goldSum;
        public uint gong_Exp;
        public uint level;
        public uint money;
        public uint oposition;
    }
}
