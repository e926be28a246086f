/*
 * Holds several uint counters, a byte type and a TRewardRecord list, sign, that starts empty;
 * sign_times is kept apart from sign.Count.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckActGiftRecord
    {
        public uint Day;
        public uint Days;
        public uint Mon;
        public uint qian;
        public List<TRewardRecord> sign = new List<TRewardRecord>();
        public uint sign_times;
        public byte type;
    }
}
