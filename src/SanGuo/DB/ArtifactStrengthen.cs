/*
 * Describes one strengthen entry for protobuf-net, with four required int fields on tags 1 to 4
 * and two IDCount lists on tags 5 and 6. It follows the same pattern as the other contracts here:
 * settable scalars that are always written, get-only lists that deserialization appends to, and an
 * extension object that keeps unknown tags.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ArtifactStrengthen")]
    public class ArtifactStrengthen : IExtensible
    {
        private int _Id;
        private int _Type;
        private int _Level;
        private int _RequiredLevel;
        /// <summary>
        /// Get-only and created with the object; an empty list produces no bytes, so a reader
        /// cannot tell an empty list from one that was never filled.
        /// </summary>
        private readonly List<IDCount> _CostResourse = new List<IDCount>();
        private readonly List<IDCount> _Prop = new List<IDCount>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(5, Name="CostResourse")]
        public List<IDCount> CostResourse
        {
            get
            {
                return this._CostResourse;
            }
        }

        /// <summary>
        /// Tag numbers, not the source order of the properties, fix the wire layout, so Id stays on
        /// tag 1 even though it is declared after CostResourse.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="Id", DataFormat=DataFormat.TwosComplement)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        [ProtoMember(6, Name="Prop")]
        public List<IDCount> Prop
        {
            get
            {
                return this._Prop;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="RequiredLevel", DataFormat=DataFormat.TwosComplement)]
        public int RequiredLevel
        {
            get
            {
                return this._RequiredLevel;
            }
            set
            {
                this._RequiredLevel = value;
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
    }
}
