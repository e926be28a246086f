/*
 * Wraps a MsgEmployForm list, mefs, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEmployForm
    {
        public List<MsgEmployForm> mefs = new List<MsgEmployForm>();
    }
}
