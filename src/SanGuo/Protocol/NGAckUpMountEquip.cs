/*
 * Carries one new_tid as an unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGAckUpMountEquip
    {
        public uint new_tid;
    }
}
