/*
 * Maps one gift entry to protobuf-net, with required ID and Turn on tags 1 and 3, the int lists
 * Level, ShowPrice and Price on tags 2, 4 and 5, and the IDCount list Item on tag 6. The lists
 * have no link to one another in this code. Any pairing by index, such as between Price and Item,
 * is up to the code that reads them.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="BackGift")]
    public class BackGift : IExtensible
    {
        private int _ID;
        private readonly List<int> _Level = new List<int>();
        private int _Turn;
        private readonly List<int> _ShowPrice = new List<int>();
        /// <summary>
        /// ShowPrice and Price are separate lists with separate tags; an empty Price list writes
        /// nothing, and its count is never checked against ShowPrice.
        /// </summary>
        private readonly List<int> _Price = new List<int>();
        private readonly List<IDCount> _Item = new List<IDCount>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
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
        /// Repeated unpacked ints: a Level list of [10, 20] is written as two tag-2 entries and
        /// read back in the same order.
        /// </summary>
        [ProtoMember(2, Name="Level", DataFormat=DataFormat.TwosComplement)]
        public List<int> Level
        {
            get
            {
                return this._Level;
            }
        }

        [ProtoMember(6, Name="Item")]
        public List<IDCount> Item
        {
            get
            {
                return this._Item;
            }
        }

        [ProtoMember(4, Name="ShowPrice", DataFormat=DataFormat.TwosComplement)]
        public List<int> ShowPrice
        {
            get
            {
                return this._ShowPrice;
            }
        }

        [ProtoMember(5, Name="Price", DataFormat=DataFormat.TwosComplement)]
        public List<int> Price
        {
            get
            {
                return this._Price;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="Turn", DataFormat=DataFormat.TwosComplement)]
        public int Turn
        {
            get
            {
                return this._Turn;
            }
            set
            {
                this._Turn = value;
            }
        }
    }
}
