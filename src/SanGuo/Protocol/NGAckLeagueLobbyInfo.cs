/*
 * Holds two uint lists, brainmans and tleaders, two objects built with the instance, three strings
 * and nine uint fields.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueLobbyInfo
    {
        public List<uint> brainmans = new List<uint>();
        /// <summary>
        /// broad, leaderName and name are initialized rather than left null, as are the lists and
        /// objects.
        /// </summary>
        public string broad = "";
        public NGTCondition condition = new NGTCondition();
        public uint exp;
        public uint gongExp;
        public uint id;
        public uint leaderID;
        public string leaderName = "";
        public uint leaderoffline_time;
        public NGTLeagueFlagInfo leagueFlag = new NGTLeagueFlagInfo();
        public uint level;
        public uint memberCount;
        public uint money;
        public string name = "";
        public uint oposition;
        public List<uint> tleaders = new List<uint>();
    }
}
