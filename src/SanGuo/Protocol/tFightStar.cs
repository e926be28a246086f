/*
 * Pairs a signed nStart with an unsigned unFightID.
 */
namespace SanGuo.Protocol
{
    public class tFightStar
    {
        public int nStart;
        public uint unFightID;
    }
}
