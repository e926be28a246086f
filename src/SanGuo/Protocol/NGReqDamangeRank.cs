/*
 * Carries one unsigned pageindex.
 */
namespace SanGuo.Protocol
{
    public class NGReqDamangeRank
    {
        public uint pageindex;
    }
}
