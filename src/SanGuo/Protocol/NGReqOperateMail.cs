/*
 * Holds a uint operation and a mails list of ulong values that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqOperateMail
    {
        public List<ulong> mails = new List<ulong>();
        public uint operation;
    }
}
