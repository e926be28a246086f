/*
 * Holds a signed int type and vecItemInfo, an NGTMagicalBoxIdCount list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckMagicalBox
    {
        public int type;
        public List<NGTMagicalBoxIdCount> vecItemInfo = new List<NGTMagicalBoxIdCount>();
    }
}
