/*
 * Pairs a fashion id with a hero id, both unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckWearHeroFashion
    {
        public uint dwFashionID;
        public uint dwHeroID;
    }
}
