/*
 * Groups uint and ushort fields, three strings that start empty, and NGTCondition and
 * NGTLeagueFlagInfo objects built at construction, so none start null.
 */
namespace SanGuo.Protocol
{
    public class NGAckBattleLeagueLobbyInfo
    {
        public uint id;
        public uint rank;
        public uint level;
        public uint exp;
        public uint autoAgree;
        /// <summary>
        /// memberCount and maxCount are ushort, so each tops out at 65535; nothing here keeps
        /// memberCount at or below maxCount.
        /// </summary>
        public ushort memberCount;
        public ushort maxCount;
        public uint money;
        public uint leaderID;
        public string leaderName = "";
        public uint ctime;
        public uint gongExp;
        public uint oposition;
        public string name = "";
        public string broad = "";
        public NGTCondition condition = new NGTCondition();
        public NGTLeagueFlagInfo leagueFlag = new NGTLeagueFlagInfo();
    }
}
