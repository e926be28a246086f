/*
 * Has the same nine uint fields as HeroHP, except that maxHp is capitalized differently.
 */
namespace SanGuo.Protocol
{
    public class InvadeMonsterHero
    {
        public uint hid;
        public uint hp;
        public uint maxHp;
        public uint anger;
        public uint level;
        public uint evolveid;
        public uint awakeLv;
        public uint armsLv;
        public uint pos;
    }
}
