/*
 * Holds one wash entry for protobuf-net: a required Id on tag 1 and four get-only IDCount lists on
 * tags 2 to 5. Only Id has a setter; the lists are filled either by the deserializer adding to the
 * instances created with the object or by callers adding to them directly.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ArtifactWash")]
    public class ArtifactWash : IExtensible
    {
        private int _Id;
        private readonly List<IDCount> _CostResourse = new List<IDCount>();
        private readonly List<IDCount> _CostItem = new List<IDCount>();
        private readonly List<IDCount> _PropertyAddition = new List<IDCount>();
        private readonly List<IDCount> _PropertyMin = new List<IDCount>();
        /// <summary>
        /// Null until protobuf-net requests it through the explicit IExtensible member; it keeps
        /// tags outside 1 to 5 so that rewriting the object does not drop them.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(3, Name="CostItem")]
        public List<IDCount> CostItem
        {
            get
            {
                return this._CostItem;
            }
        }

        [ProtoMember(2, Name="CostResourse")]
        public List<IDCount> CostResourse
        {
            get
            {
                return this._CostResourse;
            }
        }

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

        [ProtoMember(4, Name="PropertyAddition")]
        public List<IDCount> PropertyAddition
        {
            get
            {
                return this._PropertyAddition;
            }
        }

        [ProtoMember(5, Name="PropertyMin")]
        public List<IDCount> PropertyMin
        {
            get
            {
                return this._PropertyMin;
            }
        }
    }
}
