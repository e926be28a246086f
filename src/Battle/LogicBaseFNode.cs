using System.Collections.Generic;
using ProtoBuf;

namespace Battle
{
    /// <summary>
    /// A node of a story graph: its id and the nodes that follow it.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(100, typeof(SanGuo.Plot.InitNode))]
    public class LogicBaseFNode
    {
        [ProtoMember(1)]
        public int id;

        [ProtoMember(2)]
        public List<int> childrenID = new List<int>();
    }
}
