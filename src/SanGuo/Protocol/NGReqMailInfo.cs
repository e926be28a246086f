/*
 * Holds a mailsID list of ulong values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqMailInfo
    {
        public List<ulong> mailsID = new List<ulong>();
    }
}
