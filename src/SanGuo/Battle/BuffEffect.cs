using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// One tick of a buff on a unit: the property change it makes, whether the unit dies of it
    /// (status) or comes back (rebirth), whether the buff ends with it (detach), and changes on
    /// other units.
    /// </summary>
    [ProtoContract]
    public class BuffEffect
    {
        [ProtoMember(1)]
        public uint unit;

        [ProtoMember(2)]
        public uint buff;

        [ProtoMember(3)]
        public Property change;

        [ProtoMember(4)]
        public Status status;

        [ProtoMember(5)]
        public Rebirth rebirth;

        [ProtoMember(6)]
        public bool detach;

        [ProtoMember(7)]
        public List<OtherChange> OtherChanges = new List<OtherChange>();
    }
}
