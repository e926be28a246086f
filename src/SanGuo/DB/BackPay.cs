/*
 * Describes one pay reward entry as a protobuf-net contract: required ints ID, Turn and Cost on
 * tags 1, 3 and 4, an int list Level on tag 2, and an IDCount list Item on tag 5. Cost is a plain
 * varint with no range check here, so a zero is still written and a negative value takes ten bytes
 * on the wire.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="BackPay")]
    public class BackPay : IExtensible
    {
        private int _ID;
        private readonly List<int> _Level = new List<int>();
        private readonly List<IDCount> _Item = new List<IDCount>();
        private int _Turn;
        private int _Cost;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Declared first but bound to tag 4; readers and writers match it by that number, so
        /// moving the property in the source changes nothing on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="Cost", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, Name="Level", DataFormat=DataFormat.TwosComplement)]
        public List<int> Level
        {
            get
            {
                return this._Level;
            }
        }

        [ProtoMember(5, Name="Item")]
        public List<IDCount> Item
        {
            get
            {
                return this._Item;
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
