/*
 * Mixes field widths: a ushort level, a byte star, and uint fields including evolveid, awakeLv,
 * armsLv and dwFashionId.
 */
namespace SanGuo.Protocol
{
    public class HeroShowInfo
    {
        public uint tid;
        public ushort level;
        public byte star;
        public uint evolveid;
        public uint awakeLv;
        public uint armsLv;
        public uint dwFashionId;
    }
}
