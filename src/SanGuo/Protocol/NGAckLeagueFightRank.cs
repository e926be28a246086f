/*
 * Holds a byte byType, the uints dwMaxPage and dwPage, and an STLFRankInfo list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueFightRank
    {
        public byte byType;
        public uint dwMaxPage;
        public uint dwPage;
        public List<STLFRankInfo> wRank = new List<STLFRankInfo>();
    }
}
