/*
 * Holds a TTrialsRecod list starting empty plus trial counters and ids; nFreeReliveUsedCount,
 * nHistoryCount, nZone, nhelpCount and reliveNum are signed int and can hold negatives, while the
 * uint fields cannot.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckTrials
    {
        public List<TTrialsRecod> TrialsRecordList = new List<TTrialsRecod>();
        public uint lasttpoint;
        public uint nBoxState;
        public int nFreeReliveUsedCount;
        public int nHistoryCount;
        public int nZone;
        public int nhelpCount;
        public int reliveNum;
        public uint sweetcount;
        public uint unDropBoxID;
        public uint unZoneRank;
    }
}
