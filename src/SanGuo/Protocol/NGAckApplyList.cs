/*
 * Wraps a list of uint values, applyList, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckApplyList
    {
        public List<uint> applyList = new List<uint>();
    }
}
