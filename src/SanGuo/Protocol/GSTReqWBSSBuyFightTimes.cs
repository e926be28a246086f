/*
 * Holds one uint buytimes, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class GSTReqWBSSBuyFightTimes
    {
        public uint buytimes;
    }
}
