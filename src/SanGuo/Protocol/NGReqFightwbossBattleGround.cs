/*
 * Holds wbossid and a form list of uint values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqFightwbossBattleGround
    {
        public List<uint> form = new List<uint>();
        public uint wbossid;
    }
}
