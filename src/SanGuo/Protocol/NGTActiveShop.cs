/*
 * Holds eight uint fields, from hot through viplimit, with every one of them zero until it is
 * assigned.
 */
namespace SanGuo.Protocol
{
    public class NGTActiveShop
    {
        public uint hot;
        public uint itemID;
        public uint perlimitnum;
        public uint personhadbuy;
        public uint pricenow;
        public uint servernum;
        public uint serverstore;
        public uint viplimit;
    }
}
