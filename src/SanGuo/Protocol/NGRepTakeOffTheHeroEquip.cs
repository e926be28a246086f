/*
 * Carries one hero id as a 32-bit unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGRepTakeOffTheHeroEquip
    {
        public uint heroID;
    }
}
