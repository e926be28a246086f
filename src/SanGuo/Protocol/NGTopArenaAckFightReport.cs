/*
 * Holds a list of byte arrays, each kept as raw bytes.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaAckFightReport
    {
        public List<byte[]> reports = new List<byte[]>();
    }
}
