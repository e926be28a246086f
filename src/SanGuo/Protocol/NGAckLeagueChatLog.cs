/*
 * Carries msg, a list of TChatMsg entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueChatLog
    {
        public List<TChatMsg> msg = new List<TChatMsg>();
    }
}
