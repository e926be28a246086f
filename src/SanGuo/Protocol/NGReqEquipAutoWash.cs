/*
 * Pairs an unsigned wash type with a 64-bit equip id.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipAutoWash
    {
        public uint dwWashType;
        public ulong qwEquipId;
    }
}
