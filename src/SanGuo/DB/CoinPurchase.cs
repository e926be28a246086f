/*
 * Stores one coin purchase step as a protobuf-net message of three required integers: BuyTime at
 * tag 1, Cost at tag 2 and Add at tag 3. All three are always written, even when zero, and unknown
 * tags are kept in the extension object.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="CoinPurchase")]
    public class CoinPurchase : IExtensible
    {
        private int _BuyTime;
        private int _Cost;
        private int _Add;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Add is a property name, not a collection method; it only stores the tag-3 integer.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="Add", DataFormat=DataFormat.TwosComplement)]
        public int Add
        {
            get
            {
                return this._Add;
            }
            set
            {
                this._Add = value;
            }
        }

        /// <summary>
        /// No range check: a zero or negative value is stored as given.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="BuyTime", DataFormat=DataFormat.TwosComplement)]
        public int BuyTime
        {
            get
            {
                return this._BuyTime;
            }
            set
            {
                this._BuyTime = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="Cost", DataFormat=DataFormat.TwosComplement)]
        public int Cost
        {
            get
            {
                return this._Cost;
            }
            set
            {
                this._Cost = value;
            }
        }
    }
}
