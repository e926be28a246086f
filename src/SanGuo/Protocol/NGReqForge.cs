/*
 * Holds a uint draw and an equiplist of cosumeforge entries that starts out empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqForge
    {
        public uint draw;
        public List<cosumeforge> equiplist = new List<cosumeforge>();
    }
}
