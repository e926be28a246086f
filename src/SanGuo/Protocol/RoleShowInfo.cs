/*
 * Flat record of unsigned ids, ushort values, two bytes and two strings initialised to empty; it
 * has no methods, and every numeric field starts at zero.
 */
namespace SanGuo.Protocol
{
    public class RoleShowInfo
    {
        public uint roleId;
        public string roleName = "";
        public ushort level;
        public ushort vipLevel;
        public ushort campId;
        public ushort campTitle;
        public uint arenaZoneId;
        public uint arenaZoneRank;
        public uint avatarId;
        public uint mainFormPower;
        public uint leagueId;
        public string leagueName = "";
        public byte leagueTitle;
        public byte leagueFlag;
    }
}
