/*
 * Pairs a rank number with its list of IDCount awards as a protobuf-net message. Rank is at
 * required tag 1 and the awards are repeated at tag 2.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BarbarianRank")]
    public class BarbarianRank : global::ProtoBuf.IExtensible
    {
        private int _Rank;
        private readonly global::System.Collections.Generic.List<IDCount> _Award = new global::System.Collections.Generic.List<IDCount>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        /// <summary>
        /// An empty Award list writes no tag 2 at all. It reads back as the empty list made by the
        /// field initializer, not as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"Award")]
        public global::System.Collections.Generic.List<IDCount> Award
        {
            get { return _Award; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
