/*
 * Pairs an NGTArenaResult built with the instance with an initially empty list of byte-array
 * reports.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFightHigherTarget
    {
        public NGTArenaResult result = new NGTArenaResult();
        public List<byte[]> reports = new List<byte[]>();
    }
}
