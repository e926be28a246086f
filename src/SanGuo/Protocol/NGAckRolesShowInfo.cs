/*
 * Pairs a session id with a list of RoleShowInfo roles, initially empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRolesShowInfo
    {
        public uint sessionId;
        public List<RoleShowInfo> roles = new List<RoleShowInfo>();
    }
}
