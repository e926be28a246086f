/*
 * Holds a uint sessionId and a roleIds list of uint values that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqRolesShowInfo
    {
        public List<uint> roleIds = new List<uint>();
        public uint sessionId;
    }
}
