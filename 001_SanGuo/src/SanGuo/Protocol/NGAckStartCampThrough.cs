using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckStartCampThrough
    {
        public uint isClearance;
        public List<NGTDrop> itemArray = new List<NGTDrop>();
        public uint tollgateID;
    }
}
