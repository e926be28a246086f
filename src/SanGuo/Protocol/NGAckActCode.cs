/*
 * Wraps an NGTCodeBackItem list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckActCode
    {
        public List<NGTCodeBackItem> itemList = new List<NGTCodeBackItem>();
    }
}
