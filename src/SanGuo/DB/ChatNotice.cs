/*
 * Stores one chat notice template for protobuf-net: required ID, Key, Channel, Content and Des
 * under tags 1, 2, 4, 5 and 6, plus a repeated IDCount list named Type under tag 3. Channel is
 * stored as a raw integer, and nothing here ties it to a channel record or formats Content.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ChatNotice")]
    public class ChatNotice : IExtensible
    {
        private int _ID;
        private string _Key;
        private int _Channel;
        private string _Content;
        private string _Des;
        /// <summary>
        /// Null until protobuf-net requests it; it holds unmapped fields so they survive a round
        /// trip.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Get-only and created in the constructor, so Type never returns null and deserialization
        /// appends each tag-3 entry in place.
        /// </summary>
        private readonly List<IDCount> _Type;

        public ChatNotice()
        {
            this._Type = new List<IDCount>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Stored exactly as given; this class does no formatting of it.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="Content", DataFormat=DataFormat.Default)]
        public string Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                this._Content = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="Channel", DataFormat=DataFormat.TwosComplement)]
        public int Channel
        {
            get
            {
                return this._Channel;
            }
            set
            {
                this._Channel = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="Des", DataFormat=DataFormat.Default)]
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
        /// The only optional member: an empty list writes no tag 3, while the five required members
        /// are always written.
        /// </summary>
        [ProtoMember(3, Name="Type", DataFormat=DataFormat.Default)]
        public List<IDCount> Type
        {
            get
            {
                return this._Type;
            }
        }
    }
}
