/*
 * Ties an item ID to the list of IDCount entries it yields, as a protobuf-net message. Item is at
 * required tag 1 and ItemGet is repeated at tag 2.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoxN")]
    public class BoxN : global::ProtoBuf.IExtensible
    {
        private int _Item;
        private readonly global::System.Collections.Generic.List<IDCount> _ItemGet = new global::System.Collections.Generic.List<IDCount>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        /// <summary>
        /// Each IDCount is written as its own length-prefixed nested message under tag 2. A box
        /// with no entries writes nothing for this tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"ItemGet")]
        public global::System.Collections.Generic.List<IDCount> ItemGet
        {
            get { return _ItemGet; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
