/*
 * Carries boxdroplist, a list of IdCount entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckOpenBoxN
    {
        public List<IdCount> boxdroplist = new List<IdCount>();
    }
}
