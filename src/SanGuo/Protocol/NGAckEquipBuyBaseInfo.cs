/*
 * Holds an NGTEquipBuyAwardInfo list that starts empty, plus a uint buyTimes.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipBuyBaseInfo
    {
        public List<NGTEquipBuyAwardInfo> awards = new List<NGTEquipBuyAwardInfo>();
        public uint buyTimes;
    }
}
