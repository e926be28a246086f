/*
 * Holds ActArray, a tActivity list that starts empty, plus a uint nActType.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetActivityList
    {
        public List<tActivity> ActArray = new List<tActivity>();
        public uint nActType;
    }
}
