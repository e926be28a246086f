/*
 * Holds a byte acktype plus unsigned ackformid, targetuid and targetteamid.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleProvocation
    {
        public byte acktype;
        public uint ackformid;
        public uint targetuid;
        public uint targetteamid;
    }
}
