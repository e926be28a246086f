/*
 * Holds two independent lists, md5s strings and moduleIDs uints, both starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGLocalDataFileMd5s
    {
        public List<string> md5s = new List<string>();
        public List<uint> moduleIDs = new List<uint>();
    }
}
