/*
 * Carries mailsID, a list of ulong values that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckMailList
    {
        public List<ulong> mailsID = new List<ulong>();
    }
}
