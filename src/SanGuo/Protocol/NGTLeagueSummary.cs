/*
 * Summary record where count and max_count are ushort and the other numbers uint; both strings and
 * the nested condition and flag objects start non-null.
 */
namespace SanGuo.Protocol
{
    public class NGTLeagueSummary
    {
        public uint id;
        public string name = "";
        public uint level;
        public ushort count;
        public ushort max_count;
        public uint power;
        public uint rank;
        public string leaderName = "";
        public uint autoAgree;
        public NGTCondition condition = new NGTCondition();
        public NGTLeagueFlagInfo leagueFlag = new NGTLeagueFlagInfo();
    }
}
