/*
 * Describes one record of an int ID and three strings as a protobuf-net contract, plus a nested
 * enum of numbered keys that protobuf-net can also encode. All four members are required, so each
 * is written on serialization even when it holds its default, and decoding sets them through their
 * setters by tag number. No member of this class has the enum type.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// IExtensible lets this type keep protobuf fields it has no member for, so a round trip does
    /// not drop them.
    /// </summary>
    [ProtoContract(Name="RecruitBase"), Serializable]
    public class RecruitBase : IExtensible
    {
        private int _ID;
        private string _Key;
        /// <summary>
        /// Value is stored as text; nothing in this class converts it to a number or checks its
        /// contents.
        /// </summary>
        private string _Value;
        private string _Des;
        /// <summary>
        /// Null until the extension is requested with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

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
        /// Required string tags are written length-prefixed under DataFormat.Default; tag number 3
        /// must stay fixed for stored data to decode.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="Value", DataFormat=DataFormat.Default)]
        public string Value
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// ProtoContract gives the enum the schema name EnumKeys; each ProtoEnum pairs a schema
        /// name with the wire value, and protobuf-net writes that value as a varint.
        /// </summary>
        [ProtoContract(Name="EnumKeys")]
        public enum EnumKeys
        {
            /// <summary>
            /// Each C# value matches its ProtoEnum Value for every entry, and the list runs from 1
            /// to 33 with no number skipped.
            /// </summary>
            [ProtoEnum(Name="RECRUITBASE_FREETIME", Value=1)]
            RECRUITBASE_FREETIME = 1,
            [ProtoEnum(Name="RECRUITBASE_NORMALPRICE", Value=2)]
            RECRUITBASE_NORMALPRICE = 2,
            [ProtoEnum(Name="RECRUITBASE_TENPRICE", Value=3)]
            RECRUITBASE_TENPRICE = 3,
            [ProtoEnum(Name="RECRUITBASE_OPENLEVEL", Value=4)]
            RECRUITBASE_OPENLEVEL = 4,
            [ProtoEnum(Name="RECRUITBASE_COSTPRICE", Value=5)]
            RECRUITBASE_COSTPRICE = 5,
            [ProtoEnum(Name="RECRUITBASE_NORMALDROP", Value=6)]
            RECRUITBASE_NORMALDROP = 6,
            [ProtoEnum(Name="RECRUITBASE_EVENTNORMALPRICE", Value=7)]
            RECRUITBASE_EVENTNORMALPRICE = 7,
            [ProtoEnum(Name="RECRUITBASE_EVENTTENPRICE", Value=8)]
            RECRUITBASE_EVENTTENPRICE = 8,
            [ProtoEnum(Name="RECRUITBASE_EVENTCOSTPRICE", Value=9)]
            RECRUITBASE_EVENTCOSTPRICE = 9,
            [ProtoEnum(Name="RECRUITBASE_OPENWEEK", Value=10)]
            RECRUITBASE_OPENWEEK = 10,
            [ProtoEnum(Name="RECRUITBASE_CHIPDROPID", Value=11)]
            RECRUITBASE_CHIPDROPID = 11,
            [ProtoEnum(Name="RECRUITBASE_EXTRACTIONSNUM", Value=12)]
            RECRUITBASE_EXTRACTIONSNUM = 12,
            [ProtoEnum(Name="RECRUITBASE_EVENTHEROPROB", Value=13)]
            RECRUITBASE_EVENTHEROPROB = 13,
            [ProtoEnum(Name="RECRUITBASE_EVENTDROP", Value=14)]
            RECRUITBASE_EVENTDROP = 14,
            [ProtoEnum(Name="RECRUITBASE_RECRUITHERO", Value=15)]
            RECRUITBASE_RECRUITHERO = 15,
            /// <summary>
            /// Hex starts here: 0x10 = 16, 0x11 = 17, 0x12 = 18, 0x13 = 19, so the sequence
            /// continues straight on from 15.
            /// </summary>
            [ProtoEnum(Name="RECRUITBASE_FIRSTRECRUIT", Value=0x10)]
            RECRUITBASE_FIRSTRECRUIT = 0x10,
            [ProtoEnum(Name="RECRUITBASE_FIRSTRECRUITTIME", Value=0x11)]
            RECRUITBASE_FIRSTRECRUITTIME = 0x11,
            [ProtoEnum(Name="RECRUITBASE_EVENTGAP", Value=0x12)]
            RECRUITBASE_EVENTGAP = 0x12,
            [ProtoEnum(Name="RECRUITBASE_EVENTOPENVIP", Value=0x13)]
            RECRUITBASE_EVENTOPENVIP = 0x13,
            /// <summary>
            /// Decimal 20 sits between 0x13 (19) and 0x15 (21), just as decimal 30 sits between
            /// 0x1d (29) and 0x1f (31); changing either would alter what stored values decode to.
            /// </summary>
            [ProtoEnum(Name="RECRUITBASE_RECRUITITEMID", Value=20)]
            RECRUITBASE_RECRUITITEMID = 20,
            [ProtoEnum(Name="RECRUITBASE_EVENTRECRUITITEMID", Value=0x15)]
            RECRUITBASE_EVENTRECRUITITEMID = 0x15,
            [ProtoEnum(Name="RECRUITBASE_RECRUITLUCK", Value=0x16)]
            RECRUITBASE_RECRUITLUCK = 0x16,
            [ProtoEnum(Name="RECRUITBASE_RECRUITLUCKSUCCESSRATE", Value=0x17)]
            RECRUITBASE_RECRUITLUCKSUCCESSRATE = 0x17,
            [ProtoEnum(Name="RECRUITBASE_RECRUITLUCKDEFAULT", Value=0x18)]
            RECRUITBASE_RECRUITLUCKDEFAULT = 0x18,
            [ProtoEnum(Name="RECRUITBASE_RECRUITLUCKMAX", Value=0x19)]
            RECRUITBASE_RECRUITLUCKMAX = 0x19,
            [ProtoEnum(Name="RECRUITBASE_RECRUITLUCKDROPBOX", Value=0x1a)]
            RECRUITBASE_RECRUITLUCKDROPBOX = 0x1a,
            [ProtoEnum(Name="RECRUITBASE_SINGLEDROPBOX", Value=0x1b)]
            RECRUITBASE_SINGLEDROPBOX = 0x1b,
            [ProtoEnum(Name="RECRUITBASE_SINGLEAWARDITEM", Value=0x1c)]
            RECRUITBASE_SINGLEAWARDITEM = 0x1c,
            [ProtoEnum(Name="RECRUITBASE_TENAWARDITEM", Value=0x1d)]
            RECRUITBASE_TENAWARDITEM = 0x1d,
            [ProtoEnum(Name="RECRUITBASE_TENKEY", Value=30)]
            RECRUITBASE_TENKEY = 30,
            [ProtoEnum(Name="RECRUITBASE_FRIENDRECRUITCOIN", Value=0x1f)]
            RECRUITBASE_FRIENDRECRUITCOIN = 0x1f,
            [ProtoEnum(Name="RECRUITBASE_FRIENDRECRUITDROPBOX", Value=0x20)]
            RECRUITBASE_FRIENDRECRUITDROPBOX = 0x20,
            /// <summary>
            /// Highest value, 0x21 = 33; a new key needs a new number, since reusing one changes
            /// how existing stored values decode.
            /// </summary>
            [ProtoEnum(Name="RECRUITBASE_FRIENDRECRUITCOST", Value=0x21)]
            RECRUITBASE_FRIENDRECRUITCOST = 0x21
        }
    }
}
