/*
 * Carries one hero id, held as a 64-bit unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGAckTakeOffTheHeroEquip
    {
        public ulong heroID;
    }
}
