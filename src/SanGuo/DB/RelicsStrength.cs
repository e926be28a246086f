/*
 * Describes one record of five required scalar values and a list of IDCount entries as a
 * protobuf-net contract. Scalars are set through their setters and the list is filled in place,
 * each matched by tag number. Tags the class lacks go to the extension object, so they survive
 * re-serialization.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="RelicsStrength")]
    public class RelicsStrength : IExtensible
    {
        private int _ID;
        private int _Type;
        private int _Level;
        private int _ExpNeed;
        private string _DeskShow;
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and created with the object, so it is empty rather than null when the data has
        /// no tag 5; an empty list writes nothing.
        /// </summary>
        private readonly List<IDCount> _TotalValue = new List<IDCount>();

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

        [ProtoMember(2, IsRequired=true, Name="Type", DataFormat=DataFormat.TwosComplement)]
        public int Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="Level", DataFormat=DataFormat.TwosComplement)]
        public int Level
        {
            get
            {
                return this._Level;
            }
            set
            {
                this._Level = value;
            }
        }

        /// <summary>
        /// TwosComplement writes the int as a standard varint: one byte for 0 to 127, and ten bytes
        /// for any negative value.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="ExpNeed", DataFormat=DataFormat.TwosComplement)]
        public int ExpNeed
        {
            get
            {
                return this._ExpNeed;
            }
            set
            {
                this._ExpNeed = value;
            }
        }

        [ProtoMember(5, Name="TotalValue", DataFormat=DataFormat.Default)]
        public List<IDCount> TotalValue
        {
            get
            {
                return this._TotalValue;
            }
        }

        /// <summary>
        /// Tag 6 is a required string and is identified on the wire by its number, not by being
        /// declared after the list on tag 5.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="DeskShow", DataFormat=DataFormat.Default)]
        public string DeskShow
        {
            get
            {
                return this._DeskShow;
            }
            set
            {
                this._DeskShow = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
