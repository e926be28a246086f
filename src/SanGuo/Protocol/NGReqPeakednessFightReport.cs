/*
 * Holds a single uint reportid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqPeakednessFightReport
    {
        public uint reportid;
    }
}
