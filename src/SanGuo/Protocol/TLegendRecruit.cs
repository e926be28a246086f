/*
 * Holds a heroid with changed, count and type values, all unsigned.
 */
namespace SanGuo.Protocol
{
    public class TLegendRecruit
    {
        public uint heroid;
        public uint changed;
        public uint count;
        public uint type;
    }
}
