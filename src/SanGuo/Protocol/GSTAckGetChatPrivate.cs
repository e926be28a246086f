/*
 * Two unsigned counters, cchat_times and chat_times, plus a message list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckGetChatPrivate
    {
        public uint cchat_times;
        public uint chat_times;
        public List<TChatPrivateMsg> msg = new List<TChatPrivateMsg>();
    }
}
