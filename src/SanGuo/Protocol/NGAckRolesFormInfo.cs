/*
 * Pairs a session id with a list of NGTRoleFormInfo roles, initially empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRolesFormInfo
    {
        public uint sessionId;
        public List<NGTRoleFormInfo> roles = new List<NGTRoleFormInfo>();
    }
}
