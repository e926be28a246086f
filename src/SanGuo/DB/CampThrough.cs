/*
 * Describes one camp through entry as a protobuf-net message: eight required fields under tags 1–4
 * and 6–9, and a repeated list of IDCount flop rewards under tag 5. Properties are declared out of
 * tag order, but only the tag numbers decide where each value goes in the encoded data, so
 * renumbering a tag breaks data already stored. Required fields are always written, even when they
 * hold zero.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="CampThrough")]
    public class CampThrough : IExtensible
    {
        private int _ID;
        private int _ThroughID;
        private int _NextCustomsID;
        private int _FlopExpend;
        private string _CustomsIcon;
        private string _ThroughIcon;
        private int _OnceMorePay;
        private int _CoinReward;
        /// <summary>
        /// Holds fields read from input that this contract does not map, so they survive a read and
        /// a rewrite. Extensible.GetExtensionObject creates it lazily, only when createIfMissing is
        /// true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Get-only list created once in the constructor. Deserialization appends each tag-5 entry
        /// to it, so reading into an instance that is not fresh adds to the entries already
        /// present.
        /// </summary>
        private readonly List<IDCount> _FlopReward;

        public CampThrough()
        {
            this._FlopReward = new List<IDCount>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 9 is the highest tag here. TwosComplement writes it as a plain varint, so a negative
        /// value takes ten bytes.
        /// </summary>
        [ProtoMember(9, IsRequired=true, Name="CoinReward", DataFormat=DataFormat.TwosComplement)]
        public int CoinReward
        {
            get
            {
                return this._CoinReward;
            }
            set
            {
                this._CoinReward = value;
            }
        }

        /// <summary>
        /// Strings use the Default format, which is length-prefixed UTF-8 in the encoded data.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="CustomsIcon", DataFormat=DataFormat.Default)]
        public string CustomsIcon
        {
            get
            {
                return this._CustomsIcon;
            }
            set
            {
                this._CustomsIcon = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="FlopExpend", DataFormat=DataFormat.TwosComplement)]
        public int FlopExpend
        {
            get
            {
                return this._FlopExpend;
            }
            set
            {
                this._FlopExpend = value;
            }
        }

        [ProtoMember(5, Name="FlopReward", DataFormat=DataFormat.Default)]
        public List<IDCount> FlopReward
        {
            get
            {
                return this._FlopReward;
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
        /// A plain integer; nothing in this class checks that it refers to any other record.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="NextCustomsID", DataFormat=DataFormat.TwosComplement)]
        public int NextCustomsID
        {
            get
            {
                return this._NextCustomsID;
            }
            set
            {
                this._NextCustomsID = value;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="OnceMorePay", DataFormat=DataFormat.TwosComplement)]
        public int OnceMorePay
        {
            get
            {
                return this._OnceMorePay;
            }
            set
            {
                this._OnceMorePay = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="ThroughID", DataFormat=DataFormat.TwosComplement)]
        public int ThroughID
        {
            get
            {
                return this._ThroughID;
            }
            set
            {
                this._ThroughID = value;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="ThroughIcon", DataFormat=DataFormat.Default)]
        public string ThroughIcon
        {
            get
            {
                return this._ThroughIcon;
            }
            set
            {
                this._ThroughIcon = value;
            }
        }
    }
}
