using System.Collections.Generic;

namespace SanGuo.Protocol
{
    /// <summary>
    /// Holds a byte win, two uint counters, and a list of byte arrays that starts empty.
    /// </summary>
    public class NGAckCampFightTarget
    {
        public byte win;
        public uint score;
        public uint winNum;
        public List<byte[]> reports = new List<byte[]>();
    }
}
