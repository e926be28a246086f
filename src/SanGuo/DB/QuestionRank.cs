/*
 * Carries one record, keyed by an int ID, with a list of ints and a list of IDCount entries, as a
 * protobuf-net contract. The serializer sets ID through its setter and fills the two get-only
 * lists in place, and the explicit IExtensible member keeps any fields it does not recognise.
 */
namespace SanGuo.DB
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="QuestionRank")]
    public class QuestionRank : IExtensible
    {
        private int _ID;
        private IExtension extensionObject;
        /// <summary>
        /// Created once and never replaced, so it is never null; protobuf-net adds decoded items to
        /// this same list instead of assigning a new one.
        /// </summary>
        private readonly List<int> _Rank = new List<int>();
        private readonly List<IDCount> _ItemReward = new List<IDCount>();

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

        [ProtoMember(2, Name="Rank", DataFormat=DataFormat.TwosComplement)]
        public List<int> Rank
        {
            get
            {
                return this._Rank;
            }
        }

        [ProtoMember(3, Name="ItemReward", DataFormat=DataFormat.Default)]
        public List<IDCount> ItemReward
        {
            get
            {
                return this._ItemReward;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
