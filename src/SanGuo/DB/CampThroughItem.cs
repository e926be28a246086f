/*
 * Carries one camp through item row for protobuf-net: required integers ID, Level and Through
 * under tags 1–3, and a repeated IDCount list ItemGet under tag 4. The class has no logic of its
 * own; the serializer moves data through the public properties and the list getter.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="CampThroughItem")]
    public class CampThroughItem : IExtensible
    {
        private int _ID;
        private int _Level;
        private int _Through;
        private IExtension extensionObject;
        /// <summary>
        /// Created once and never reassigned. ItemGet returns this same instance, so both callers
        /// and the serializer add entries in place, and it is never null.
        /// </summary>
        private readonly List<IDCount> _ItemGet;

        public CampThroughItem()
        {
            this._ItemGet = new List<IDCount>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Not required, so an empty list writes nothing for tag 4.
        /// </summary>
        [ProtoMember(4, Name="ItemGet", DataFormat=DataFormat.Default)]
        public List<IDCount> ItemGet
        {
            get
            {
                return this._ItemGet;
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

        [ProtoMember(2, IsRequired=true, Name="Level", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(3, IsRequired=true, Name="Through", DataFormat=DataFormat.TwosComplement)]
        public int Through
        {
            get
            {
                return this._Through;
            }
            set
            {
                this._Through = value;
            }
        }
    }
}
