/*
 * Wraps a TChatNotice list that is initialized empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTNotifySystem
    {
        public List<TChatNotice> mTChatNotice = new List<TChatNotice>();
    }
}
