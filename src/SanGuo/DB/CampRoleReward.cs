/*
 * Stores one camp role reward record as a protobuf-net message, with two required integers (ID,
 * RewardID), a repeated list of Rank integers and a repeated list of IDCount item entries.
 * Serialization matches properties to data by their tag numbers 1–4, not by the order they are
 * declared in. Fields the contract does not define are kept in the extension object and written
 * back when the object is serialized again.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="CampRoleReward")]
    public class CampRoleReward : IExtensible
    {
        private int _ID;
        private int _RewardID;
        private IExtension extensionObject;
        /// <summary>
        /// Both lists are readonly and created in the constructor, so they are never null.
        /// protobuf-net fills these existing instances during deserialization instead of replacing
        /// them.
        /// </summary>
        private readonly List<int> _Rank;
        private readonly List<IDCount> _ItemReward;

        public CampRoleReward()
        {
            
            this._Rank = new List<int>();
            this._ItemReward = new List<IDCount>();
        }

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

        [ProtoMember(4, Name="ItemReward", DataFormat=DataFormat.Default)]
        public List<IDCount> ItemReward
        {
            get
            {
                return this._ItemReward;
            }
        }

        [ProtoMember(3, Name="Rank", DataFormat=DataFormat.TwosComplement)]
        public List<int> Rank
        {
            get
            {
                return this._Rank;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="RewardID", DataFormat=DataFormat.TwosComplement)]
        public int RewardID
        {
            get
            {
                return this._RewardID;
            }
            set
            {
                this._RewardID = value;
            }
        }
    }
}
