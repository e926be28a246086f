/*
 * Describes one Barbarian entry, keyed here by Wave, as a protobuf-net contract with fifteen tags:
 * seven required ints, two required strings, three required floats, two int lists and one IDCount
 * list. The floats are written as fixed four-byte values rather than varints. No value is
 * range-checked. The lists are readonly instances that deserialization appends into, and unknown
 * tags are kept in the extension object.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="Barbarian")]
    public class Barbarian : IExtensible
    {
        private int _Wave;
        /// <summary>
        /// Group and Line are independent repeated ints; nothing here ties their lengths together,
        /// so each may hold any number of entries, including none.
        /// </summary>
        private readonly List<int> _Group = new List<int>();
        private readonly List<int> _Line = new List<int>();
        private int _AppearTime;
        private int _BoomTime;
        private string _Name;
        private readonly List<IDCount> _Award = new List<IDCount>();
        private string _Model;
        /// <summary>
        /// Float fields are stored as 32-bit IEEE values, so 0.5f always takes four bytes after its
        /// key. Fractions that a float cannot hold exactly, such as 0.1, come back as the nearest
        /// float.
        /// </summary>
        private float _Pace;
        private int _Amount;
        private float _Delay;
        private int _DieSound;
        private int _BornSound;
        private float _BornSoundDelay;
        private int _ExtraShow;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(4, IsRequired=true, Name="AppearTime", DataFormat=DataFormat.TwosComplement)]
        public int AppearTime
        {
            get
            {
                return this._AppearTime;
            }
            set
            {
                this._AppearTime = value;
            }
        }

        [ProtoMember(2, Name="Group", DataFormat=DataFormat.TwosComplement)]
        public List<int> Group
        {
            get
            {
                return this._Group;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="Model", DataFormat=DataFormat.Default)]
        public string Model
        {
            get
            {
                return this._Model;
            }
            set
            {
                this._Model = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// Tag 15 is the last tag whose key fits in one byte: 15*8+0 = 120.
        /// </summary>
        [ProtoMember(15, IsRequired=true, Name="ExtraShow", DataFormat=DataFormat.TwosComplement)]
        public int ExtraShow
        {
            get
            {
                return this._ExtraShow;
            }
            set
            {
                this._ExtraShow = value;
            }
        }

        [ProtoMember(10, IsRequired=true, Name="Amount", DataFormat=DataFormat.TwosComplement)]
        public int Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            }
        }

        [ProtoMember(12, IsRequired=true, Name="DieSound", DataFormat=DataFormat.TwosComplement)]
        public int DieSound
        {
            get
            {
                return this._DieSound;
            }
            set
            {
                this._DieSound = value;
            }
        }

        [ProtoMember(7, Name="Award")]
        public List<IDCount> Award
        {
            get
            {
                return this._Award;
            }
        }

        /// <summary>
        /// FixedSize is the standard fixed32 encoding for a float, so Delay always costs a one-byte
        /// key plus four bytes, and because of IsRequired that holds even at 0.
        /// </summary>
        [ProtoMember(11, IsRequired=true, Name="Delay", DataFormat=DataFormat.FixedSize)]
        public float Delay
        {
            get
            {
                return this._Delay;
            }
            set
            {
                this._Delay = value;
            }
        }

        [ProtoMember(13, IsRequired=true, Name="BornSound", DataFormat=DataFormat.TwosComplement)]
        public int BornSound
        {
            get
            {
                return this._BornSound;
            }
            set
            {
                this._BornSound = value;
            }
        }

        [ProtoMember(3, Name="Line", DataFormat=DataFormat.TwosComplement)]
        public List<int> Line
        {
            get
            {
                return this._Line;
            }
        }

        /// <summary>
        /// Tag 14 is still under 16, so its fixed32 key fits in one byte: 14*8+5 = 117.
        /// </summary>
        [ProtoMember(14, IsRequired=true, Name="BornSoundDelay", DataFormat=DataFormat.FixedSize)]
        public float BornSoundDelay
        {
            get
            {
                return this._BornSoundDelay;
            }
            set
            {
                this._BornSoundDelay = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="BoomTime", DataFormat=DataFormat.TwosComplement)]
        public int BoomTime
        {
            get
            {
                return this._BoomTime;
            }
            set
            {
                this._BoomTime = value;
            }
        }

        /// <summary>
        /// Wave is on tag 1 but declared last; protobuf-net matches members by tag, so the source
        /// order can change freely while the tag numbers must not.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="Wave", DataFormat=DataFormat.TwosComplement)]
        public int Wave
        {
            get
            {
                return this._Wave;
            }
            set
            {
                this._Wave = value;
            }
        }

        [ProtoMember(9, IsRequired=true, Name="Pace", DataFormat=DataFormat.FixedSize)]
        public float Pace
        {
            get
            {
                return this._Pace;
            }
            set
            {
                this._Pace = value;
            }
        }
    }
}
