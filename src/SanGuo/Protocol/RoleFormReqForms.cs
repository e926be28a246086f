/*
 * Pairs a user id with a list of uint values that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class RoleFormReqForms
    {
        public uint dwUserId;
        public List<uint> vecForms = new List<uint>();
    }
}
