/*
 * Holds a byte all, a 64-bit equipID and an unsigned heroid.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipAutoStrength
    {
        public byte all;
        public ulong equipID;
        public uint heroid;
    }
}
