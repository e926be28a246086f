/*
 * Holds an NGTEmployee list that starts empty, plus a uint heroid.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEmployData
    {
        public List<NGTEmployee> employees = new List<NGTEmployee>();
        public uint heroid;
    }
}
