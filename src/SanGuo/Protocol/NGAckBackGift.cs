/*
 * Holds three uint fields and three TBackGift lists, bglistlogin, bglistgift and bglistchrge, each
 * starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckBackGift
    {
        public uint actlevel;
        public uint totalcharge;
        public uint endingtime;
        public List<TBackGift> bglistlogin = new List<TBackGift>();
        public List<TBackGift> bglistgift = new List<TBackGift>();
        public List<TBackGift> bglistchrge = new List<TBackGift>();
    }
}
