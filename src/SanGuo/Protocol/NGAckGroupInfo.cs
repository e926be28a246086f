/*
 * Carries groups, a list of PeakednessGroup entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGroupInfo
    {
        public List<PeakednessGroup> groups = new List<PeakednessGroup>();
    }
}
