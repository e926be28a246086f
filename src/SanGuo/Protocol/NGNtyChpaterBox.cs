/*
 * Wraps a list of unsigned boxes that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyChpaterBox
    {
        public List<uint> boxes = new List<uint>();
    }
}
