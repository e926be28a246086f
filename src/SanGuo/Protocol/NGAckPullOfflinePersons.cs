/*
 * Carries PersonInfolist, a list of PersonInfo entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPullOfflinePersons
    {
        public List<PersonInfo> PersonInfolist = new List<PersonInfo>();
    }
}
