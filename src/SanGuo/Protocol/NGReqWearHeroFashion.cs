/*
 * Holds two uint fields, dwFashionID and dwHeroID, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqWearHeroFashion
    {
        public uint dwFashionID;
        public uint dwHeroID;
    }
}
