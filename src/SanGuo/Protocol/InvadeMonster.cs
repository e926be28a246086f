/*
 * Holds mid and fightid, a name string that starts empty, level, pic, hp with maxhp, and the lock
 * fields lockuid and lockTime.
 */
namespace SanGuo.Protocol
{
    public class InvadeMonster
    {
        public uint mid;
        public uint fightid;
        public string name = "";
        public uint level;
        public uint pic;
        public uint maxhp;
        public uint hp;
        public uint lockuid;
        public uint lockTime;
    }
}
