/*
 * Holds the uints dwHeroID and reason plus an MSGGift list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGiftAutoLevelUp
    {
        public uint dwHeroID;
        public uint reason;
        public List<MSGGift> giftS = new List<MSGGift>();
    }
}
