/*
 * Stores one channel setting as a protobuf-net message: integer ID and Value, plus string Key,
 * Langrage and Des. All five are required, under tags 1–5. Nothing here parses or validates the
 * strings; they pass through as length-prefixed UTF-8. The extension object keeps any unmapped
 * fields so they survive a read and a rewrite.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ChannelBase")]
    public class ChannelBase : IExtensible
    {
        private int _ID;
        private string _Key;
        private int _Value;
        private string _Langrage;
        private string _Des;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(5, IsRequired=true, Name="Des", DataFormat=DataFormat.Default)]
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
        /// The encoded data uses only tag 4, so the member's spelling does not affect data already
        /// stored.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="Langrage", DataFormat=DataFormat.Default)]
        public string Langrage
        {
            get
            {
                return this._Langrage;
            }
            set
            {
                this._Langrage = value;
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
        /// Value is an int while Key is a string, so each record pairs a text key with a numeric
        /// setting.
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
    }
}
