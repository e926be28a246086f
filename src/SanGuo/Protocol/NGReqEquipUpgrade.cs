/*
 * Holds a ulong hero and a uint part; it has no methods or other behavior.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipUpgrade
    {
        public ulong hero;
        public uint part;
    }
}
