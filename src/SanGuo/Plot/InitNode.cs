using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Plot
{
    /// <summary>
    /// The node that sets up a story scene: the roles on stage and where they stand.
    /// </summary>
    [ProtoContract]
    public class InitNode : global::Battle.LogicBaseFNode
    {
        [ProtoMember(1)]
        public List<RolePosNode> targetList = new List<RolePosNode>();
    }
}
