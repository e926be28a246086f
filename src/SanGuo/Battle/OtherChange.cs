using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// Property changes a buff effect causes on another unit (the rage a killer gains).
    /// </summary>
    [ProtoContract]
    public class OtherChange
    {
        [ProtoMember(1)]
        public uint unit;

        [ProtoMember(2)]
        public List<Property> change = new List<Property>();
    }
}
