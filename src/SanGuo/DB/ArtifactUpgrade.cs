/*
 * Carries one upgrade entry as a protobuf-net contract, with six required ints on tags 1 to 3 and
 * 6 to 8, an IDCount list on tag 4 and an int list on tag 5. Each scalar is a bare get/set wrapper
 * with no checks, so any int, including zero or a negative, is stored and written as given. The
 * lists are fixed instances that serialization reads and deserialization appends into. Unknown
 * tags go to the extension object.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ArtifactUpgrade")]
    public class ArtifactUpgrade : IExtensible
    {
        private int _Id;
        private int _ArtifactLoot;
        private int _SuccessRate;
        private int _Num;
        private int _LuckyUp;
        private int _LuckyMax;
        private readonly List<IDCount> _CostResource = new List<IDCount>();
        /// <summary>
        /// A repeated int that is not packed, so each element carries its own key; reading back [7,
        /// 7] yields two entries, because duplicates and order are kept.
        /// </summary>
        private readonly List<int> _FailReward = new List<int>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Always written because of IsRequired; with TwosComplement a value of 300 becomes the two
        /// varint bytes 0xAC 0x02.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="ArtifactLoot", DataFormat=DataFormat.TwosComplement)]
        public int ArtifactLoot
        {
            get
            {
                return this._ArtifactLoot;
            }
            set
            {
                this._ArtifactLoot = value;
            }
        }

        [ProtoMember(4, Name="CostResource")]
        public List<IDCount> CostResource
        {
            get
            {
                return this._CostResource;
            }
        }

        [ProtoMember(5, Name="FailReward", DataFormat=DataFormat.TwosComplement)]
        public List<int> FailReward
        {
            get
            {
                return this._FailReward;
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

        /// <summary>
        /// LuckyUp on tag 7 and LuckyMax on tag 8 are independent fields; nothing in this class
        /// relates one to the other, so any rule between them lives in the code that uses them.
        /// </summary>
        [ProtoMember(7, IsRequired=true, Name="LuckyUp", DataFormat=DataFormat.TwosComplement)]
        public int LuckyUp
        {
            get
            {
                return this._LuckyUp;
            }
            set
            {
                this._LuckyUp = value;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="LuckyMax", DataFormat=DataFormat.TwosComplement)]
        public int LuckyMax
        {
            get
            {
                return this._LuckyMax;
            }
            set
            {
                this._LuckyMax = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="Num", DataFormat=DataFormat.TwosComplement)]
        public int Num
        {
            get
            {
                return this._Num;
            }
            set
            {
                this._Num = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="SuccessRate", DataFormat=DataFormat.TwosComplement)]
        public int SuccessRate
        {
            get
            {
                return this._SuccessRate;
            }
            set
            {
                this._SuccessRate = value;
            }
        }
    }
}
