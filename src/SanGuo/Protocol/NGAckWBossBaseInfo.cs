/*
 * Holds boss id, level, current and original hp, damage, rank, remaining time, buy and fight
 * counts as unsigned integers, plus an IdCount list and a uint hero list that both start empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckWBossBaseInfo
    {
        public uint bossid;
        public uint buytimes;
        public uint curDamage;
        public uint curRank;
        public List<IdCount> GifList = new List<IdCount>();
        public List<uint> heroList = new List<uint>();
        public uint hp;
        public uint lv;
        public uint orihp;
        public uint remainTimeSec;
        public uint remainfightcount;
    }
}
