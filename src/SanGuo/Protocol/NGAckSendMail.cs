/*
 * Holds two independent lists, failsID and failsName, both starting empty; nothing here keeps
 * their lengths equal.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckSendMail
    {
        public List<ulong> failsID = new List<ulong>();
        public List<string> failsName = new List<string>();
    }
}
