/*
 * Lists the activity IDs tied to one OpenTime value, as a protobuf-net message. OpenTime is at
 * required tag 1 and ActivityID is repeated at tag 2.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampActOpen")]
    public class CampActOpen : global::ProtoBuf.IExtensible
    {
        private int _OpenTime;
        /// <summary>
        /// Repeated, unpacked int field: three IDs become three separate tag 2 entries. The list
        /// only changes through calls on this instance, because the property has no setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _ActivityID = new global::System.Collections.Generic.List<int>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"ActivityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> ActivityID
        {
            get { return _ActivityID; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
