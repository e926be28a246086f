/*
 * Holds a single uint dwHeroID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqGiftAutoLevelUp
    {
        public uint dwHeroID;
    }
}
