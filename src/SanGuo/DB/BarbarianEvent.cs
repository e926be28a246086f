/*
 * Describes one barbarian event as a protobuf-net contract: integer Id and Type, a list of integer
 * Group entries, a name, two effect descriptions and a list of IDCount awards. The scalar and
 * string members are required tags 1 to 5. Group and Award are repeated tags 6 and 7, exposed as
 * get-only lists that the serializer fills in place.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BarbarianEvent")]
    public class BarbarianEvent : global::ProtoBuf.IExtensible
    {
        private int _Id;
        private int _Type;
        private readonly global::System.Collections.Generic.List<int> _Group = new global::System.Collections.Generic.List<int>();
        private string _Name;
        private string _OpenEffectDes;
        private string _NotOpenEffectDes;
        private readonly global::System.Collections.Generic.List<IDCount> _Award = new global::System.Collections.Generic.List<IDCount>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Declared between tags 2 and 3 but numbered 6. protobuf-net matches fields by tag number,
        /// so moving this property in the source leaves the wire format unchanged, while
        /// renumbering it would not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> Group
        {
            get { return _Group; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OpenEffectDes")]
        public string OpenEffectDes
        {
            get { return _OpenEffectDes; }
            set { _OpenEffectDes = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"NotOpenEffectDes")]
        public string NotOpenEffectDes
        {
            get { return _NotOpenEffectDes; }
            set { _NotOpenEffectDes = value; }
        }

        /// <summary>
        /// Each IDCount element is written as its own nested message under tag 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"Award")]
        public global::System.Collections.Generic.List<IDCount> Award
        {
            get { return _Award; }
        }

        /// <summary>
        /// Keeps tags this contract doesn't declare so they are written back out with the object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
