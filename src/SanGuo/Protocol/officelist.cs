/*
 * Holds id, lv and heroId, all unsigned 32-bit values.
 */
namespace SanGuo.Protocol
{
    public class officelist
    {
        public uint id;
        public uint lv;
        public uint heroId;
    }
}
