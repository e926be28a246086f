/*
 * Holds logs, an NGTLeagueLog list that starts empty, plus a uint version.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueLogList
    {
        public List<NGTLeagueLog> logs = new List<NGTLeagueLog>();
        public uint version;
    }
}
