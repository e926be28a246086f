/*
 * Holds one boss drop row for protobuf-net: required integers ID, GuildLv, Energy and DropShow on
 * tags 1 to 4, plus a repeated list of integers under FightShow. FightShow is declared second but
 * carries tag 5. Fields are matched by tag number, not by the order the properties appear in.
 * Unknown tags go to the extension object.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BossDrop")]
    public class BossDrop : global::ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// Filled in place by the serializer, since FightShow has no setter. The list is not
        /// packed, so each value is written with its own tag 5 key.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _FightShow = new global::System.Collections.Generic.List<int>();
        private int _GuildLv;
        private int _Energy;
        private int _DropShow;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(5, Name=@"FightShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> FightShow
        {
            get { return _FightShow; }
        }

        /// <summary>
        /// Required, so a GuildLv of 0 is written as well rather than left out as a default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GuildLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GuildLv
        {
            get { return _GuildLv; }
            set { _GuildLv = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Energy
        {
            get { return _Energy; }
            set { _Energy = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DropShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DropShow
        {
            get { return _DropShow; }
            set { _DropShow = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
