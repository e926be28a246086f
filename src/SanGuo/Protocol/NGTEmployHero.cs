/*
 * Holds ten numeric fields, with every one of them zero by default; heroid alone is a ulong, and
 * the other nine are uint values.
 */
namespace SanGuo.Protocol
{
    public class NGTEmployHero
    {
        public uint armsLv;
        public uint awakeLv;
        public uint evolveid;
        public ulong heroid;
        public uint herolv;
        public uint nAnger;
        public uint power;
        public uint speed;
        public uint star;
        public uint uid;
    }
}
