/*
 * Member record of uint fields plus a byte status, with a name string set to empty so it is never
 * null before filling.
 */
namespace SanGuo.Protocol
{
    public class NGTLeagueMember
    {
        public uint battlePower;
        public uint campid;
        public uint contrib;
        public uint iconID;
        public uint league_gong;
        public uint level;
        public string name = "";
        public uint offline_time;
        public uint oposition;
        public byte status;
        public uint uid;
        public uint vipLevel;
    }
}
