/*
 * Holds the uints unGetLastTime and unRemianTimeOutSec plus RecordList, a TOnlineRewardRecord list
 * created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckOnlineRewardBaseInfo
    {
        public uint unGetLastTime;
        public uint unRemianTimeOutSec;
        public List<TOnlineRewardRecord> RecordList = new List<TOnlineRewardRecord>();
    }
}
