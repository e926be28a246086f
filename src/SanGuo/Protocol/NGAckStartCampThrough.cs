/*
 * Holds an isClearance value and a tollgate id as uints, plus lists of NGTDrop and
 * NGTRunalotteryRecord entries that both start empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckStartCampThrough
    {
        public uint isClearance;
        public List<NGTDrop> itemArray = new List<NGTDrop>();
        public List<NGTRunalotteryRecord> records = new List<NGTRunalotteryRecord>();
        public uint tollgateID;
    }
}
