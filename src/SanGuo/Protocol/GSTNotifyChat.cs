/*
 * Pairs a signed int channel with a TChatMsg list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTNotifyChat
    {
        public int channel;
        public List<TChatMsg> msg = new List<TChatMsg>();
    }
}
