/*
 * A uid and name paired with an awards list of IdCount that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TeamAward
    {
        public List<IdCount> awards = new List<IdCount>();
        public string name = "";
        public uint uid;
    }
}
