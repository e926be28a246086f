/*
 * Holds dwModuleId and sessionId with a roleIds uint list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqRolesFormInfo
    {
        public uint dwModuleId;
        public List<uint> roleIds = new List<uint>();
        public uint sessionId;
    }
}
