/*
 * Holds uid, formid and a HeroShowInfo list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class FormInfo
    {
        public uint uid;
        public uint formid;
        public List<HeroShowInfo> info = new List<HeroShowInfo>();
    }
}
