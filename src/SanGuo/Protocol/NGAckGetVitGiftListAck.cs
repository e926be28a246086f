/*
 * Holds a byte daygift and len, an NGTGift list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetVitGiftListAck
    {
        public byte daygift;
        public List<NGTGift> len = new List<NGTGift>();
    }
}
