/*
 * Holds a single uint unLayer, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetStarFightLog
    {
        public uint unLayer;
    }
}
