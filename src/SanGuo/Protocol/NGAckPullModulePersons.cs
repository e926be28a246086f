/*
 * Holds the uints module and count, which are kept apart from the length of PersonInfolist.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPullModulePersons
    {
        public uint module;
        public uint count;
        public List<PersonInfo> PersonInfolist = new List<PersonInfo>();
    }
}
