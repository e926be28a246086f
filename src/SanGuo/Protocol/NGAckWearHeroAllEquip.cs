/*
 * Carries one hero id as a 64-bit unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGAckWearHeroAllEquip
    {
        public ulong heroID;
    }
}
