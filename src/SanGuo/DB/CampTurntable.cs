/*
 * Stores one turntable slot record as a protobuf-net message made only of six required integers,
 * with tags 1 to 6. Each one is always written, so a zero value still appears in the encoded data.
 * Properties are matched to data by tag, not by declaration order, and unknown tags read from
 * input are kept in the extension object.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;

    [Serializable, ProtoContract(Name="CampTurntable")]
    public class CampTurntable : IExtensible
    {
        private int _ID;
        private int _PositionID;
        private int _Camp;
        private int _ItemCount;
        private int _WhetherNotice;
        private int _ItemBoxID;
        /// <summary>
        /// Stays null until GetExtensionObject is called with createIfMissing true. protobuf-net
        /// uses it to store fields it does not map.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(3, IsRequired=true, Name="Camp", DataFormat=DataFormat.TwosComplement)]
        public int Camp
        {
            get
            {
                return this._Camp;
            }
            set
            {
                this._Camp = value;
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

        [ProtoMember(4, IsRequired=true, Name="ItemCount", DataFormat=DataFormat.TwosComplement)]
        public int ItemCount
        {
            get
            {
                return this._ItemCount;
            }
            set
            {
                this._ItemCount = value;
            }
        }

        /// <summary>
        /// Tag 6 is the last member. A new field needs a new tag number so that data encoded
        /// earlier still decodes.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="ItemBoxID", DataFormat=DataFormat.TwosComplement)]
        public int ItemBoxID
        {
            get
            {
                return this._ItemBoxID;
            }
            set
            {
                this._ItemBoxID = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="PositionID", DataFormat=DataFormat.TwosComplement)]
        public int PositionID
        {
            get
            {
                return this._PositionID;
            }
            set
            {
                this._PositionID = value;
            }
        }

        /// <summary>
        /// Stored as an int rather than a bool, so any integer round-trips unchanged; the class
        /// does not limit it to 0 or 1.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="WhetherNotice", DataFormat=DataFormat.TwosComplement)]
        public int WhetherNotice
        {
            get
            {
                return this._WhetherNotice;
            }
            set
            {
                this._WhetherNotice = value;
            }
        }
    }
}
