using System.Collections.Generic;

namespace SanGuo.Protocol
{
    /// <summary>
    /// Holds the uints prestigelv and prestigeexp plus officiallist, an officelist list that starts
    /// empty.
    /// </summary>
    public class NGAckOfficeInfo
    {
        public uint prestigelv;
        public uint prestigeexp;
        public List<officelist> officiallist = new List<officelist>();
    }
}
