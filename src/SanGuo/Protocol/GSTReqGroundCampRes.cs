/*
 * Holds one uint mid, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class GSTReqGroundCampRes
    {
        public uint mid;
    }
}
