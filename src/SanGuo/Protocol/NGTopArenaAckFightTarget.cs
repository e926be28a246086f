/*
 * Target rank and user id, a byte byUpgradeFight, a bool bWin, and a list of raw byte-array
 * reports.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaAckFightTarget
    {
        public uint dwTargetRank;
        public uint dwTargetUserId;
        public byte byUpgradeFight;
        public bool bWin;
        public List<byte[]> reports = new List<byte[]>();
    }
}
