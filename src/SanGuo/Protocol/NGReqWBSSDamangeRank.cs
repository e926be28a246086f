/*
 * Holds a single uint pageindex, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqWBSSDamangeRank
    {
        public uint pageindex;
    }
}
