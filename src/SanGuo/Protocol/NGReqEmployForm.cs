/*
 * Holds a MsgEmployForm list, starting empty, and a byte type.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEmployForm
    {
        public List<MsgEmployForm> mefs = new List<MsgEmployForm>();
        public byte type;
    }
}
