/*
 * Holds two IdCount lists, vecCommonGiftList and vecVipGiftList, each created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetStarSweet
    {
        public List<IdCount> vecCommonGiftList = new List<IdCount>();
        public List<IdCount> vecVipGiftList = new List<IdCount>();
    }
}
