/*
 * Holds bossid, result and a list of raw byte-array reports that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFightBoss
    {
        public uint bossid;
        public uint result;
        public List<byte[]> reports = new List<byte[]>();
    }
}
