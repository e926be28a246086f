/*
 * Chat notice with name, type, time and @params, a uint list escaped because params is a keyword.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TChatNotice
    {
        public string name = "";
        public List<uint> @params = new List<uint>();
        public uint time;
        public uint type;
    }
}
