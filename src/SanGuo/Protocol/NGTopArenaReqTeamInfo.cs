/*
 * A list of byte fight types, each value between 0 and 255.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaReqTeamInfo
    {
        public List<byte> vecFightType = new List<byte>();
    }
}
