/*
 * Holds a single uint dwHeroID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqHeroEvolve
    {
        public uint dwHeroID;
    }
}
