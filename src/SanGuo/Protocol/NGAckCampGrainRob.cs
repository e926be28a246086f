/*
 * Holds a uint roleId, a byte result and a list of byte-array reports.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampGrainRob
    {
        public uint roleId;
        public byte result;
        public List<byte[]> reports = new List<byte[]>();
    }
}
