/*
 * Describes one currency record as a protobuf-net message: nine required fields covering name,
 * display, error text and a single item ID, plus two repeated lists, ItemProduce of IDCount pairs
 * and ItemID of integers. Tags run from 1 to 11 while the declaration order differs, so only the
 * tag numbers tie properties to encoded data. The lists are created once in the constructor and
 * filled in place by the serializer, and the extension object keeps unmapped fields.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="Coin")]
    public class Coin : IExtensible
    {
        private int _ID;
        private string _CoinName;
        private int _ItemColor;
        private string _ItemDes;
        private string _ItemIcon;
        private int _ErrorType;
        private string _ErrorDes;
        private int _OneCoinItemID;
        private string _CoinIcon;
        /// <summary>
        /// Null until requested with createIfMissing true. protobuf-net then stores unknown tags
        /// here so they survive round trips.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Both lists are readonly and never null. They are the only members without IsRequired, so
        /// when empty they add nothing to the encoding.
        /// </summary>
        private readonly List<IDCount> _ItemProduce;
        private readonly List<int> _ItemID;

        public Coin()
        {
            this._ItemProduce = new List<IDCount>();
            this._ItemID = new List<int>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 8 comes after tag 6 because tag 7 belongs to the ItemProduce list declared further
        /// down.
        /// </summary>
        [ProtoMember(8, IsRequired=true, Name="ErrorDes", DataFormat=DataFormat.Default)]
        public string ErrorDes
        {
            get
            {
                return this._ErrorDes;
            }
            set
            {
                this._ErrorDes = value;
            }
        }

        /// <summary>
        /// ErrorType is an integer code paired with the ErrorDes text; the class does not check
        /// that the two agree.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="ErrorType", DataFormat=DataFormat.TwosComplement)]
        public int ErrorType
        {
            get
            {
                return this._ErrorType;
            }
            set
            {
                this._ErrorType = value;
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

        [ProtoMember(2, IsRequired=true, Name="CoinName", DataFormat=DataFormat.Default)]
        public string CoinName
        {
            get
            {
                return this._CoinName;
            }
            set
            {
                this._CoinName = value;
            }
        }

        [ProtoMember(11, IsRequired=true, Name="CoinIcon", DataFormat=DataFormat.Default)]
        public string CoinIcon
        {
            get
            {
                return this._CoinIcon;
            }
            set
            {
                this._CoinIcon = value;
            }
        }

        /// <summary>
        /// Color is kept as a raw integer, and no range is enforced.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="ItemColor", DataFormat=DataFormat.TwosComplement)]
        public int ItemColor
        {
            get
            {
                return this._ItemColor;
            }
            set
            {
                this._ItemColor = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="ItemDes", DataFormat=DataFormat.Default)]
        public string ItemDes
        {
            get
            {
                return this._ItemDes;
            }
            set
            {
                this._ItemDes = value;
            }
        }

        /// <summary>
        /// ItemID (tag 9, a list) sits beside OneCoinItemID (tag 10, a single int); the class does
        /// not check that one appears in the other.
        /// </summary>
        [ProtoMember(9, Name="ItemID", DataFormat=DataFormat.TwosComplement)]
        public List<int> ItemID
        {
            get
            {
                return this._ItemID;
            }
        }

        [ProtoMember(7, Name="ItemProduce", DataFormat=DataFormat.Default)]
        public List<IDCount> ItemProduce
        {
            get
            {
                return this._ItemProduce;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="ItemIcon", DataFormat=DataFormat.Default)]
        public string ItemIcon
        {
            get
            {
                return this._ItemIcon;
            }
            set
            {
                this._ItemIcon = value;
            }
        }

        /// <summary>
        /// Required, so it is written even when it is zero.
        /// </summary>
        [ProtoMember(10, IsRequired=true, Name="OneCoinItemID", DataFormat=DataFormat.TwosComplement)]
        public int OneCoinItemID
        {
            get
            {
                return this._OneCoinItemID;
            }
            set
            {
                this._OneCoinItemID = value;
            }
        }
    }
}
