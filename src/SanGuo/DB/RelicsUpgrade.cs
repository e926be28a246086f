/*
 * Describes one record of four required ints and three lists of IDCount entries as a protobuf-net
 * contract. The lists are get-only and created with the object, so decoding appends to them, each
 * repeated tag adding one entry. Tags the class lacks go to the extension object reached through
 * IExtensible.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="RelicsUpgrade")]
    public class RelicsUpgrade : IExtensible
    {
        private int _ID;
        private int _RelicsId;
        private int _RelicsLevel;
        private int _UpgradeCondition;
        private IExtension extensionObject;
        /// <summary>
        /// The three lists never become null and are never replaced; each element is written under
        /// its own tag, so list order is kept on a round trip.
        /// </summary>
        private readonly List<IDCount> _BaseElements = new List<IDCount>();
        private readonly List<IDCount> _LevelUpCost = new List<IDCount>();
        /// <summary>
        /// Deserializing into an object whose lists already hold items appends to them rather than
        /// replacing them.
        /// </summary>
        private readonly List<IDCount> _ItemCost = new List<IDCount>();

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

        [ProtoMember(2, IsRequired=true, Name="RelicsId", DataFormat=DataFormat.TwosComplement)]
        public int RelicsId
        {
            get
            {
                return this._RelicsId;
            }
            set
            {
                this._RelicsId = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="RelicsLevel", DataFormat=DataFormat.TwosComplement)]
        public int RelicsLevel
        {
            get
            {
                return this._RelicsLevel;
            }
            set
            {
                this._RelicsLevel = value;
            }
        }

        [ProtoMember(4, Name="BaseElements", DataFormat=DataFormat.Default)]
        public List<IDCount> BaseElements
        {
            get
            {
                return this._BaseElements;
            }
        }

        [ProtoMember(5, Name="LevelUpCost", DataFormat=DataFormat.Default)]
        public List<IDCount> LevelUpCost
        {
            get
            {
                return this._LevelUpCost;
            }
        }

        [ProtoMember(6, Name="ItemCost", DataFormat=DataFormat.Default)]
        public List<IDCount> ItemCost
        {
            get
            {
                return this._ItemCost;
            }
        }

        /// <summary>
        /// Declared after the lists but keeps tag 7; a field's identity on the wire comes from its
        /// number, not its position.
        /// </summary>
        [ProtoMember(7, IsRequired=true, Name="UpgradeCondition", DataFormat=DataFormat.TwosComplement)]
        public int UpgradeCondition
        {
            get
            {
                return this._UpgradeCondition;
            }
            set
            {
                this._UpgradeCondition = value;
            }
        }

        /// <summary>
        /// Delegates to protobuf-net's Extensible helper, which creates the stored extension only
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
