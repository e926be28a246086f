/*
 * Holds a uint dwWashType and a ulong qwEquipId, both zero until they are assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipWash
    {
        public uint dwWashType;
        public ulong qwEquipId;
    }
}
