/*
 * Holds a RoleTitle list that starts empty, plus a uint version.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampTitles
    {
        public List<RoleTitle> titles = new List<RoleTitle>();
        public uint version;
    }
}
