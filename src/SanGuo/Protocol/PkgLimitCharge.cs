using System.Collections.Generic;

namespace SanGuo.Protocol
{
    /// <summary>
    /// Four uint ids and counters, a title string starting empty, and an IdCount list starting
    /// empty.
    /// </summary>
    public class PkgLimitCharge
    {
        public uint dwID;
        public uint dwCount;
        public uint dwGotCount;
        public uint dwMaxCount;
        public string wTitle = "";
        public List<IdCount> PkgIdCount = new List<IdCount>();
    }
}
