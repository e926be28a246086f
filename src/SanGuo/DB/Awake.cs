/*
 * Describes one awakening entry as a protobuf-net contract with fifteen tags: six required ints,
 * three required strings, five IDCount lists and one string list. Each scalar property is a bare
 * wrapper over its backing field, and each list is a readonly instance that the deserializer
 * appends into. No lengths or values are checked here, so data comes through exactly as stored.
 * Unknown tags are kept in the extension object for round trips.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="Awake")]
    public class Awake : IExtensible
    {
        private int _ID;
        private int _AwakeID;
        private int _AwakeLv;
        private int _TalentLv;
        private readonly List<IDCount> _Material = new List<IDCount>();
        private readonly List<IDCount> _RecycleItem = new List<IDCount>();
        private readonly List<IDCount> _Coin = new List<IDCount>();
        private readonly List<IDCount> _Absolute = new List<IDCount>();
        private readonly List<IDCount> _Percent = new List<IDCount>();
        /// <summary>
        /// String fields start as null and get no default in this class; they hold whatever a
        /// setter or the deserializer last put there.
        /// </summary>
        private string _SkillDes;
        /// <summary>
        /// A repeated string: each entry is written as its own length-prefixed UTF-8 item under tag
        /// 11, so order and duplicates survive a round trip.
        /// </summary>
        private readonly List<string> _Effect = new List<string>();
        private string _AwakeIcon;
        private int _SkillType;
        private string _SkillNameLv;
        private int _SkillPower;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(2, IsRequired=true, Name="AwakeID", DataFormat=DataFormat.TwosComplement)]
        public int AwakeID
        {
            get
            {
                return this._AwakeID;
            }
            set
            {
                this._AwakeID = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="AwakeLv", DataFormat=DataFormat.TwosComplement)]
        public int AwakeLv
        {
            get
            {
                return this._AwakeLv;
            }
            set
            {
                this._AwakeLv = value;
            }
        }

        [ProtoMember(12, IsRequired=true, Name="AwakeIcon", DataFormat=DataFormat.Default)]
        public string AwakeIcon
        {
            get
            {
                return this._AwakeIcon;
            }
            set
            {
                this._AwakeIcon = value;
            }
        }

        /// <summary>
        /// Declared before the other lists but bound to tag 9; output follows tag order, so Percent
        /// is written after Absolute on tag 8.
        /// </summary>
        [ProtoMember(9, Name="Percent")]
        public List<IDCount> Percent
        {
            get
            {
                return this._Percent;
            }
        }

        [ProtoMember(15, IsRequired=true, Name="SkillPower", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(14, IsRequired=true, Name="SkillNameLv", DataFormat=DataFormat.Default)]
        public string SkillNameLv
        {
            get
            {
                return this._SkillNameLv;
            }
            set
            {
                this._SkillNameLv = value;
            }
        }

        [ProtoMember(13, IsRequired=true, Name="SkillType", DataFormat=DataFormat.TwosComplement)]
        public int SkillType
        {
            get
            {
                return this._SkillType;
            }
            set
            {
                this._SkillType = value;
            }
        }

        [ProtoMember(5, Name="Material")]
        public List<IDCount> Material
        {
            get
            {
                return this._Material;
            }
        }

        [ProtoMember(11, Name="Effect", DataFormat=DataFormat.Default)]
        public List<string> Effect
        {
            get
            {
                return this._Effect;
            }
        }

        [ProtoMember(10, IsRequired=true, Name="SkillDes", DataFormat=DataFormat.Default)]
        public string SkillDes
        {
            get
            {
                return this._SkillDes;
            }
            set
            {
                this._SkillDes = value;
            }
        }

        [ProtoMember(8, Name="Absolute")]
        public List<IDCount> Absolute
        {
            get
            {
                return this._Absolute;
            }
        }

        [ProtoMember(6, Name="RecycleItem")]
        public List<IDCount> RecycleItem
        {
            get
            {
                return this._RecycleItem;
            }
        }

        [ProtoMember(7, Name="Coin")]
        public List<IDCount> Coin
        {
            get
            {
                return this._Coin;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="TalentLv", DataFormat=DataFormat.TwosComplement)]
        public int TalentLv
        {
            get
            {
                return this._TalentLv;
            }
            set
            {
                this._TalentLv = value;
            }
        }

        /// <summary>
        /// ID on tag 1 and AwakeID on tag 2 are separate members; swapping their tag numbers would
        /// silently exchange the two values in existing data.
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
    }
}
