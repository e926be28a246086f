/*
 * Stores one chat setting as a protobuf-net message, with required integers ID and Value and
 * required strings Key and Des under tags 1–4. The nested EnumKeys type lists 27 named keys,
 * numbered 1 through 0x1b, that protobuf-net can serialize as enum values. Nothing in the class
 * converts between the Key string and an EnumKeys member.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ChatBase")]
    public class ChatBase : IExtensible
    {
        private int _ID;
        private string _Key;
        private int _Value;
        private string _Des;
        /// <summary>
        /// Null until requested. protobuf-net stores unmapped tags in it so they survive a read and
        /// a rewrite.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(4, IsRequired=true, Name="Des", DataFormat=DataFormat.Default)]
        public string Des
        {
            get
            {
                return this._Des;
            }
            set
            {
                this._Des = value;
            }
        }

        [ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Key is a free string; the contract does not restrict it to the EnumKeys names.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="Key", DataFormat=DataFormat.Default)]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }

        /// <summary>
        /// A plain integer; no range is enforced.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="Value", DataFormat=DataFormat.TwosComplement)]
        public int Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }

        /// <summary>
        /// Each member's ProtoEnum Value equals its C# value, so the number in the encoded data and
        /// the enum number agree. For example, CHATBASE_ARENARANK is 0x10, which is 16, and is
        /// written as the varint 16.
        /// </summary>
        [ProtoContract(Name="EnumKeys")]
        public enum EnumKeys
        {
            /// <summary>
            /// Numbering starts at 1 and there is no zero member, so default(EnumKeys), which is 0,
            /// matches no member.
            /// </summary>
            [ProtoEnum(Name="CHATBASE_CHATMAXWORD", Value=1)]
            CHATBASE_CHATMAXWORD = 1,
            [ProtoEnum(Name="CHATBASE_WORLDCHANNELMAXBAR", Value=2)]
            CHATBASE_WORLDCHANNELMAXBAR = 2,
            [ProtoEnum(Name="CHATBASE_PTECHANNELMAXBAR", Value=3)]
            CHATBASE_PTECHANNELMAXBAR = 3,
            [ProtoEnum(Name="CHATBASE_PTECHANNELSAVETIME", Value=4)]
            CHATBASE_PTECHANNELSAVETIME = 4,
            [ProtoEnum(Name="CHATBASE_GUILDCHANNELMAXBAR", Value=5)]
            CHATBASE_GUILDCHANNELMAXBAR = 5,
            [ProtoEnum(Name="CHATBASE_CHATTALKLEVEL", Value=6)]
            CHATBASE_CHATTALKLEVEL = 6,
            [ProtoEnum(Name="CHATBASE_WORLDCHANNELFREETALK", Value=7)]
            CHATBASE_WORLDCHANNELFREETALK = 7,
            [ProtoEnum(Name="CHATBASE_WORLDCHANNELTALKPAY", Value=8)]
            CHATBASE_WORLDCHANNELTALKPAY = 8,
            [ProtoEnum(Name="CHATBASE_SYSCHANNELSTAYTIME", Value=9)]
            CHATBASE_SYSCHANNELSTAYTIME = 9,
            [ProtoEnum(Name="CHATBASE_NOTICETIME", Value=10)]
            CHATBASE_NOTICETIME = 10,
            [ProtoEnum(Name="CHATBASE_SYSCHANNELTIME", Value=11)]
            CHATBASE_SYSCHANNELTIME = 11,
            [ProtoEnum(Name="CHATBASE_EQUIPSTAR", Value=12)]
            CHATBASE_EQUIPSTAR = 12,
            [ProtoEnum(Name="CHATBASE_HEROQUALITY", Value=13)]
            CHATBASE_HEROQUALITY = 13,
            [ProtoEnum(Name="CHATBASE_HEROGIFTLV", Value=14)]
            CHATBASE_HEROGIFTLV = 14,
            [ProtoEnum(Name="CHATBASE_GEMLV", Value=15)]
            CHATBASE_GEMLV = 15,
            /// <summary>
            /// From here on the values are written in hex. 0x10 to 0x12 are 16 to 18, which
            /// continue the run after 15 without a gap.
            /// </summary>
            [ProtoEnum(Name="CHATBASE_ARENARANK", Value=0x10)]
            CHATBASE_ARENARANK = 0x10,
            [ProtoEnum(Name="CHATBASE_MOUNTSSTAR", Value=0x11)]
            CHATBASE_MOUNTSSTAR = 0x11,
            [ProtoEnum(Name="CHATBASE_MOUNTSEQUIPLV", Value=0x12)]
            CHATBASE_MOUNTSEQUIPLV = 0x12,
            [ProtoEnum(Name="CHATBASE_CAMPCHANNELFREETALK", Value=0x13)]
            CHATBASE_CAMPCHANNELFREETALK = 0x13,
            /// <summary>
            /// Written as decimal 20, this value sits between 0x13 (19) and 0x15 (21), so the
            /// sequence stays unbroken.
            /// </summary>
            [ProtoEnum(Name="CHATBASE_CAMPCHANNELTALKPAY", Value=20)]
            CHATBASE_CAMPCHANNELTALKPAY = 20,
            [ProtoEnum(Name="CHATBASE_GUILDCHANNELSAVETIME", Value=0x15)]
            CHATBASE_GUILDCHANNELSAVETIME = 0x15,
            [ProtoEnum(Name="CHATBASE_CHATTALKTIMEWORLD", Value=0x16)]
            CHATBASE_CHATTALKTIMEWORLD = 0x16,
            [ProtoEnum(Name="CHATBASE_CHATTALKTIMEPTE", Value=0x17)]
            CHATBASE_CHATTALKTIMEPTE = 0x17,
            [ProtoEnum(Name="CHATBASE_CHATTALKTIMEGUILD", Value=0x18)]
            CHATBASE_CHATTALKTIMEGUILD = 0x18,
            [ProtoEnum(Name="CHATBASE_CHATTALKTIMECAMP", Value=0x19)]
            CHATBASE_CHATTALKTIMECAMP = 0x19,
            [ProtoEnum(Name="CHATBASE_TEAMMESSAGENUMMAX", Value=0x1a)]
            CHATBASE_TEAMMESSAGENUMMAX = 0x1a,
            /// <summary>
            /// The last member, 0x1b or 27. A new key needs a fresh number so that stored values
            /// keep their meaning.
            /// </summary>
            [ProtoEnum(Name="CHATBASE_CHATTALKTIMETEAM", Value=0x1b)]
            CHATBASE_CHATTALKTIMETEAM = 0x1b
        }
    }
}
