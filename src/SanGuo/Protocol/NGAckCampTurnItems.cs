/*
 * Holds three uint fields, closeTimeout, turnCount and version, plus a CampTurnItem list that
 * starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampTurnItems
    {
        public uint closeTimeout;
        public List<CampTurnItem> showItems = new List<CampTurnItem>();
        public uint turnCount;
        public uint version;
    }
}
