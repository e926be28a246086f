/*
 * Pairs an unsigned partID with an unsigned tid.
 */
namespace SanGuo.Protocol
{
    public class EquipPartResInfo
    {
        public uint partID;
        public uint tid;
    }
}
