/*
 * Holds two ulong fields, qwEquipIdInHeritBefore and qwEquipIdInheritAfter, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckEquipInherit
    {
        public ulong qwEquipIdInHeritBefore;
        public ulong qwEquipIdInheritAfter;
    }
}
