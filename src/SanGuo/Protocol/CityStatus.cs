/*
 * Pairs an unsigned id with an unsigned camp value, nothing more.
 */
namespace SanGuo.Protocol
{
    public class CityStatus
    {
        public uint camp;
        public uint id;
    }
}
