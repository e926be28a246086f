/*
 * Describes one record of eight required scalar values and a list of IDCount entries as a
 * protobuf-net contract. Decoding writes each scalar through its setter, or appends to the
 * get-only list, matched by tag number; serializing reads the same properties back. Tags this
 * class has no member for go to the extension object reached through IExtensible, so data with
 * extra fields keeps them on a round trip.
 */
namespace SanGuo.DB
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="Ranking")]
    public class Ranking : IExtensible
    {
        private int _ID;
        private int _RankingID;
        private int _RankingType;
        private int _RankingMax;
        private int _RankingMin;
        private int _ResetType;
        private int _RefreshRewardType;
        private string _RankingDes;
        /// <summary>
        /// Stays null until protobuf-net or a caller asks for it with createIfMissing true; it then
        /// holds the fields this contract has no member for.
        /// </summary>
        private IExtension extensionObject;
        private readonly List<IDCount> _RankingReward = new List<IDCount>();

        /// <summary>
        /// IsRequired makes the value be written even when it is 0, so a reader always sees the
        /// tag; TwosComplement sends the int as a plain varint, where any negative value takes ten
        /// bytes.
        /// </summary>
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

        [ProtoMember(2, IsRequired=true, Name="RankingID", DataFormat=DataFormat.TwosComplement)]
        public int RankingID
        {
            get
            {
                return this._RankingID;
            }
            set
            {
                this._RankingID = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="RankingType", DataFormat=DataFormat.TwosComplement)]
        public int RankingType
        {
            get
            {
                return this._RankingType;
            }
            set
            {
                this._RankingType = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="RankingMax", DataFormat=DataFormat.TwosComplement)]
        public int RankingMax
        {
            get
            {
                return this._RankingMax;
            }
            set
            {
                this._RankingMax = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="RankingMin", DataFormat=DataFormat.TwosComplement)]
        public int RankingMin
        {
            get
            {
                return this._RankingMin;
            }
            set
            {
                this._RankingMin = value;
            }
        }

        /// <summary>
        /// Tag 6 sits between tags 5 and 7 on the wire, whatever the declaration order; only tag
        /// numbers identify fields, so renumbering breaks reading stored data.
        /// </summary>
        [ProtoMember(6, Name="RankingReward", DataFormat=DataFormat.Default)]
        public List<IDCount> RankingReward
        {
            get
            {
                return this._RankingReward;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="ResetType", DataFormat=DataFormat.TwosComplement)]
        public int ResetType
        {
            get
            {
                return this._ResetType;
            }
            set
            {
                this._ResetType = value;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="RefreshRewardType", DataFormat=DataFormat.TwosComplement)]
        public int RefreshRewardType
        {
            get
            {
                return this._RefreshRewardType;
            }
            set
            {
                this._RefreshRewardType = value;
            }
        }

        /// <summary>
        /// Strings use DataFormat.Default, which writes them as length-prefixed UTF-8 bytes.
        /// </summary>
        [ProtoMember(9, IsRequired=true, Name="RankingDes", DataFormat=DataFormat.Default)]
        public string RankingDes
        {
            get
            {
                return this._RankingDes;
            }
            set
            {
                this._RankingDes = value;
            }
        }

        /// <summary>
        /// Passes the stored extension field by reference to protobuf-net's Extensible helper,
        /// which creates it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
