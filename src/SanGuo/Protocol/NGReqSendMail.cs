/*
 * Holds title and detail strings, both starting empty, and a recversID list of ulong values.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqSendMail
    {
        public string detail = "";
        public List<ulong> recversID = new List<ulong>();
        public string title = "";
    }
}
