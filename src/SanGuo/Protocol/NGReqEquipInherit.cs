/*
 * Holds two 64-bit equip ids, qwEquipIdInHeritBefore and qwEquipIdInheritAfter.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipInherit
    {
        public ulong qwEquipIdInHeritBefore;
        public ulong qwEquipIdInheritAfter;
    }
}
