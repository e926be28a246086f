/*
 * Seven unsigned fields, from iconId to dwFashionId; the class sets no limits on them.
 */
namespace SanGuo.Protocol
{
    public class CampHeroShowInfo
    {
        public uint iconId;
        public uint level;
        public uint star;
        public uint evolveid;
        public uint awakeLv;
        public uint armsLv;
        public uint dwFashionId;
    }
}
