/*
 * Holds a 64-bit hero with unsigned index and part.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipGemUpgrade
    {
        public ulong hero;
        public uint index;
        public uint part;
    }
}
