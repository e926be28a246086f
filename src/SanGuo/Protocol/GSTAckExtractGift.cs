/*
 * Holds a type value and a TExtGiftRwd list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckExtractGift
    {
        public List<TExtGiftRwd> rewardlist = new List<TExtGiftRwd>();
        public uint type;
    }
}
