/*
 * Holds CityStatus and Teamstatus lists, both starting empty, along with a byte friendcamp and
 * four uint counters.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleInitData
    {
        public List<CityStatus> city = new List<CityStatus>();
        public byte friendcamp;
        public uint ghostnr;
        public uint killrank;
        public uint killscore;
        public uint open;
        public List<Teamstatus> team = new List<Teamstatus>();
    }
}
