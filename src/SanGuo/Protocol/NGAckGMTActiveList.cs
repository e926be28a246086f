/*
 * Carries Opactlist, a list of TopActive entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGMTActiveList
    {
        public List<TopActive> Opactlist = new List<TopActive>();
    }
}
