#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BarbarianBase")]
    public class BarbarianBase : global::ProtoBuf.IExtensible
    {
        private int _ID;
        private string _Key;
        /// <summary>
        /// Created once and never replaced. Value has no setter, so protobuf-net fills this same
        /// list by adding elements as it reads, and callers change it in place rather than
        /// assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _Value = new global::System.Collections.Generic.List<int>();
        private string _Des;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds the default 0.
        /// TwosComplement stores the int as a plain varint, so a negative ID takes ten bytes on the
        /// wire while small positive ones take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key")]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// Repeated field with tag 3 and no IsPacked, so each integer is written under its own tag
        /// 3 key. An empty list writes nothing for this tag and reads back as the empty list
        /// created in the field initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> Value
        {
            get { return _Value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Des")]
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }

        /// <summary>
        /// Each ProtoEnum Value equals its C# constant, so the numbers on the wire are the same as
        /// the members here. No member has the value 0, so default(EnumKeys) names no key.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
        public enum EnumKeys
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_PERIODSPOT", Value=1)]
            BARBARIANBASE_PERIODSPOT = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BATTLEENDTIME", Value=2)]
            BARBARIANBASE_BATTLEENDTIME = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BASEHP", Value=3)]
            BARBARIANBASE_BASEHP = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_LEASTPLAYERNUM", Value=4)]
            BARBARIANBASE_LEASTPLAYERNUM = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_LEASTAWARDWAVE", Value=5)]
            BARBARIANBASE_LEASTAWARDWAVE = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_RELIVEHEROPRICE", Value=6)]
            BARBARIANBASE_RELIVEHEROPRICE = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_LEAVECD", Value=7)]
            BARBARIANBASE_LEAVECD = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_RELIVEHEROTIME", Value=8)]
            BARBARIANBASE_RELIVEHEROTIME = 8,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_FIGHTUNLOCKCD", Value=9)]
            BARBARIANBASE_FIGHTUNLOCKCD = 9,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_MONSTERMAXLEVEL", Value=10)]
            BARBARIANBASE_MONSTERMAXLEVEL = 10,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_INITIALLEVEL", Value=11)]
            BARBARIANBASE_INITIALLEVEL = 11,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_PLAYERLEVEL", Value=12)]
            BARBARIANBASE_PLAYERLEVEL = 12,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_GUARDSUCCESSADDLEVEL", Value=13)]
            BARBARIANBASE_GUARDSUCCESSADDLEVEL = 13,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_GUARDSUCCESSAWARD", Value=14)]
            BARBARIANBASE_GUARDSUCCESSAWARD = 14,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_UNLOCKLEVEL", Value=15)]
            BARBARIANBASE_UNLOCKLEVEL = 15,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_PLAYERGETKILLAWARDTIMES", Value=16)]
            BARBARIANBASE_PLAYERGETKILLAWARDTIMES = 16,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_PLAYERLEVELEXPAND", Value=17)]
            BARBARIANBASE_PLAYERLEVELEXPAND = 17,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_INITIALPLAYERLEVEL", Value=18)]
            BARBARIANBASE_INITIALPLAYERLEVEL = 18,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BARBARIANOPENLV", Value=19)]
            BARBARIANBASE_BARBARIANOPENLV = 19,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BARBARIANOPENLEVEL", Value=20)]
            BARBARIANBASE_BARBARIANOPENLEVEL = 20,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BARBARIANOPENWEEK", Value=21)]
            BARBARIANBASE_BARBARIANOPENWEEK = 21,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BARBARIANOPENTIME", Value=22)]
            BARBARIANBASE_BARBARIANOPENTIME = 22,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BARBARIANENDTIME", Value=23)]
            BARBARIANBASE_BARBARIANENDTIME = 23,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BARBARIANBASE_BARBARIANALARMTIME", Value=24)]
            BARBARIANBASE_BARBARIANALARMTIME = 24
        }

        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls to store or fetch unknown tags.
        /// Extensible.GetExtensionObject creates the store only when createIfMissing is true, so
        /// extensionObject stays null for messages with no unknown fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
