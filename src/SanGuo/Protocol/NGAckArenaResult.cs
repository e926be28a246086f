/*
 * Holds a uint version with an NGTArenaResult list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckArenaResult
    {
        public uint version;
        public List<NGTArenaResult> arenaResults = new List<NGTArenaResult>();
    }
}
