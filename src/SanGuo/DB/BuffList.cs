/*
 * Describes one buff as a protobuf-net message: BuffID and Type integers on tags 1 and 2, and
 * three strings for the icon, buff description and general description on tags 3 to 5. Every
 * member is required and none is a list, so each property has both a getter and a setter.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffList")]
    public class BuffList : global::ProtoBuf.IExtensible
    {
        private int _BuffID;
        private int _Type;
        /// <summary>
        /// The three strings are written as length-prefixed UTF-8, and each stays null until it is
        /// assigned or read.
        /// </summary>
        private string _BuffIcon;
        private string _BuffDesc;
        private string _Desc;
        private global::ProtoBuf.IExtension extensionObject;


        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuffID
        {
            get { return _BuffID; }
            set { _BuffID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BuffIcon")]
        public string BuffIcon
        {
            get { return _BuffIcon; }
            set { _BuffIcon = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BuffDesc")]
        public string BuffDesc
        {
            get { return _BuffDesc; }
            set { _BuffDesc = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Desc")]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }

        /// <summary>
        /// Holds any extra tags found while reading. The store is created only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
