/*
 * Holds a moduleid list of uint values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTCommonPush
    {
        public List<uint> moduleid = new List<uint>();
    }
}
