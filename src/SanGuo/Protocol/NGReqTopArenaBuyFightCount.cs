/*
 * Holds a single uint buycount, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqTopArenaBuyFightCount
    {
        public uint buycount;
    }
}
