using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckForge
    {
        public List<IdCount> vecItemId = new List<IdCount>();
    }
}
