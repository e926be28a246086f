/*
 * Wraps a single unsigned unHeroID field in a class of its own.
 */
namespace SanGuo.Protocol
{
    public class TGetStarHeroList
    {
        public uint unHeroID;
    }
}
