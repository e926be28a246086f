/*
 * Carries one unsigned indexID.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipAward
    {
        public uint indexID;
    }
}
