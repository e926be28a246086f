/*
 * Holds a uint operation and mails, a ulong list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckOperateMail
    {
        public uint operation;
        public List<ulong> mails = new List<ulong>();
    }
}
