/*
 * Paging values dwCurrentPage and dwMaxPage, a byte zone id and a TopArenaTargetInfo list that
 * starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaAckRank
    {
        public uint dwCurrentPage;
        public uint dwMaxPage;
        public byte byZoneId;
        public List<TopArenaTargetInfo> vecRankInfo = new List<TopArenaTargetInfo>();
    }
}
