using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// A buff put on (attach) or taken off (detach) a unit by a hit; a DrawBack change carries
    /// the buff effects that play once the hit is over.
    /// </summary>
    [ProtoContract]
    public class BuffChange
    {
        public enum eType
        {
            attach = 0,
            detach = 1,
            DrawBack = 2,
        }

        /// <summary>
        /// The buff element put on, with the property change it brings.
        /// </summary>
        [ProtoContract]
        public class Attach
        {
            [ProtoMember(1)]
            public uint buff;

            [ProtoMember(2)]
            public Property change;
        }

        /// <summary>
        /// The element that removes buffs, and the buff elements removed.
        /// </summary>
        [ProtoContract]
        public class Detach
        {
            [ProtoMember(1)]
            public uint elem;

            [ProtoMember(2)]
            public List<uint> buffs = new List<uint>();
        }

        [ProtoMember(1)]
        public eType type;

        [ProtoMember(2)]
        public Attach attach;

        [ProtoMember(3)]
        public Detach detach;

        [ProtoMember(4)]
        public List<BuffEffect> effects = new List<BuffEffect>();
    }
}
