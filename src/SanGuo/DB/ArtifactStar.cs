/*
 * Holds one artifact star row as a protobuf-net contract with thirteen scalar fields and six
 * repeated lists, bound to wire tags 1 through 19. protobuf-net reads and writes instances through
 * the ProtoMember attributes. The tag numbers, not the property names or their order in the
 * source, decide the byte layout, and members are written in tag order. Scalars have public
 * setters, but the lists are get-only and created with the object, so deserialization adds to the
 * existing instances. If an object already holds two CostItem entries, they stay in front of the
 * entries that are read in. Tags the contract does not know are kept in the extension object, so a
 * read-then-write round trip keeps them.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ArtifactStar")]
    public class ArtifactStar : IExtensible
    {
        private int _Id;
        private int _Type;
        private int _Star;
        private int _SuccessRate2;
        private int _GrowthRate;
        private int _RequiredStrengthenLevel;
        private int _ArtifactStrengthenBlessMax;
        private int _ArtifactStrengthenBless;
        private string _RateShow;
        private int _SpeSkillId;
        private int _SpeSkillPower;
        private int _SkillPower;
        private int _SuccessRate;
        /// <summary>
        /// Created once here and never replaced, because there is no setter; code that needs a
        /// fresh set must call Clear on it, and serializing an empty list writes nothing for tag 4.
        /// </summary>
        private readonly List<IDCount> _CostResourse = new List<IDCount>();
        private readonly List<IDCount> _CostItem2 = new List<IDCount>();
        private readonly List<IDCount> _UpgradeReward = new List<IDCount>();
        private readonly List<IDCount> _PropID = new List<IDCount>();
        /// <summary>
        /// A repeated int without IsPacked, so each element is written with its own tag key: three
        /// ids cost three keys plus three varints.
        /// </summary>
        private readonly List<int> _SkillId = new List<int>();
        private readonly List<IDCount> _CostItem = new List<IDCount>();
        /// <summary>
        /// Starts null; GetExtensionObject below allocates it only when protobuf-net asks with
        /// createIfMissing true, for example when it meets an unknown tag while reading.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface member, so it can only be reached through IExtensible; the field is
        /// passed by ref so the helper can store the object it creates.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsRequired makes protobuf-net write the value even when it is 0. TwosComplement is a
        /// plain varint, where a value such as 5 takes one byte but any negative value takes ten.
        /// </summary>
        [ProtoMember(11, IsRequired=true, Name="ArtifactStrengthenBless", DataFormat=DataFormat.TwosComplement)]
        public int ArtifactStrengthenBless
        {
            get
            {
                return this._ArtifactStrengthenBless;
            }
            set
            {
                this._ArtifactStrengthenBless = value;
            }
        }

        [ProtoMember(10, IsRequired=true, Name="ArtifactStrengthenBlessMax", DataFormat=DataFormat.TwosComplement)]
        public int ArtifactStrengthenBlessMax
        {
            get
            {
                return this._ArtifactStrengthenBlessMax;
            }
            set
            {
                this._ArtifactStrengthenBlessMax = value;
            }
        }

        [ProtoMember(18, Name="CostItem")]
        public List<IDCount> CostItem
        {
            get
            {
                return this._CostItem;
            }
        }

        [ProtoMember(5, Name="CostItem2")]
        public List<IDCount> CostItem2
        {
            get
            {
                return this._CostItem2;
            }
        }

        [ProtoMember(4, Name="CostResourse")]
        public List<IDCount> CostResourse
        {
            get
            {
                return this._CostResourse;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="Star", DataFormat=DataFormat.TwosComplement)]
        public int Star
        {
            get
            {
                return this._Star;
            }
            set
            {
                this._Star = value;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="GrowthRate", DataFormat=DataFormat.TwosComplement)]
        public int GrowthRate
        {
            get
            {
                return this._GrowthRate;
            }
            set
            {
                this._GrowthRate = value;
            }
        }

        [ProtoMember(17, IsRequired=true, Name="SkillPower", DataFormat=DataFormat.TwosComplement)]
        public int SkillPower
        {
            get
            {
                return this._SkillPower;
            }
            set
            {
                this._SkillPower = value;
            }
        }

        [ProtoMember(13, IsRequired=true, Name="SpeSkillId", DataFormat=DataFormat.TwosComplement)]
        public int SpeSkillId
        {
            get
            {
                return this._SpeSkillId;
            }
            set
            {
                this._SpeSkillId = value;
            }
        }

        [ProtoMember(15, IsRequired=true, Name="SpeSkillPower", DataFormat=DataFormat.TwosComplement)]
        public int SpeSkillPower
        {
            get
            {
                return this._SpeSkillPower;
            }
            set
            {
                this._SpeSkillPower = value;
            }
        }

        /// <summary>
        /// Tags above 15 need a two-byte key: for tag 19 as a varint the key is 19*8+0 = 152, which
        /// is over 127, so it is written as 0x98 0x01.
        /// </summary>
        [ProtoMember(19, IsRequired=true, Name="SuccessRate", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(7, IsRequired=true, Name="SuccessRate2", DataFormat=DataFormat.TwosComplement)]
        public int SuccessRate2
        {
            get
            {
                return this._SuccessRate2;
            }
            set
            {
                this._SuccessRate2 = value;
            }
        }

        [ProtoMember(6, Name="UpgradeReward")]
        public List<IDCount> UpgradeReward
        {
            get
            {
                return this._UpgradeReward;
            }
        }

        [ProtoMember(14, Name="PropID")]
        public List<IDCount> PropID
        {
            get
            {
                return this._PropID;
            }
        }

        [ProtoMember(16, Name="SkillId", DataFormat=DataFormat.TwosComplement)]
        public List<int> SkillId
        {
            get
            {
                return this._SkillId;
            }
        }

        /// <summary>
        /// Written as a length-prefixed UTF-8 string; IsRequired means an empty string is still
        /// written rather than skipped.
        /// </summary>
        [ProtoMember(12, IsRequired=true, Name="RateShow", DataFormat=DataFormat.Default)]
        public string RateShow
        {
            get
            {
                return this._RateShow;
            }
            set
            {
                this._RateShow = value;
            }
        }

        [ProtoMember(9, IsRequired=true, Name="RequiredStrengthenLevel", DataFormat=DataFormat.TwosComplement)]
        public int RequiredStrengthenLevel
        {
            get
            {
                return this._RequiredStrengthenLevel;
            }
            set
            {
                this._RequiredStrengthenLevel = value;
            }
        }

        /// <summary>
        /// Tags are the contract with stored data, so renumbering or reusing tag 1 or any other tag
        /// would make old bytes load into the wrong property.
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
