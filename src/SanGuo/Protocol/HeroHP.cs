/*
 * Holds nine uint fields for one hid; nothing here keeps hp at or below maxhp.
 */
namespace SanGuo.Protocol
{
    public class HeroHP
    {
        public uint hid;
        public uint hp;
        public uint maxhp;
        public uint anger;
        public uint level;
        public uint evolveid;
        public uint awakeLv;
        public uint armsLv;
        public uint pos;
    }
}
