using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// A battle as the server sends it: every unit that takes part, the fights in order, and the
    /// skills the player released by hand (skillOps: action index, unit id and skill id, three
    /// numbers per release, counted over all fights).
    /// </summary>
    [ProtoContract]
    public class GroundInfo
    {
        public const uint VERSION = 1;

        [ProtoMember(1)]
        public uint version;

        [ProtoMember(2)]
        public List<UnitEX> units = new List<UnitEX>();

        [ProtoMember(3)]
        public List<Fight> fights = new List<Fight>();

        [ProtoMember(4)]
        public List<uint> skillOps = new List<uint>();
    }
}
