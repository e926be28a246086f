/*
 * Describes one chapter record for protobuf-net: eight required scalar fields and three repeated
 * lists, with NextChapters and Fights holding integers and Boxes holding IDCount pairs. The lists
 * are get-only and created in the constructor, so the serializer appends into them. Tags run from
 * 1 to 11 and are declared out of order; only the tag decides where a value goes in the encoded
 * data. NextChapters holds integers only; no link to another Chapter object is resolved here.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="Chapter")]
    public class Chapter : IExtensible
    {
        private int _ChapterID;
        private int _MapID;
        private int _SceneLine;
        private int _OpenLv;
        private int _Stars;
        private string _ChapterName;
        private string _ChapterDec;
        private int _Difficulty;
        /// <summary>
        /// Null until protobuf-net requests it with createIfMissing true. It then holds any tag
        /// this contract does not define.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// All three lists are created in the constructor and never reassigned, so each getter
        /// returns the same non-null instance for the object's whole lifetime.
        /// </summary>
        private readonly List<int> _NextChapters;
        private readonly List<IDCount> _Boxes;
        private readonly List<int> _Fights;

        public Chapter()
        {
            this._NextChapters = new List<int>();
            this._Boxes = new List<IDCount>();
            this._Fights = new List<int>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(8, IsRequired=true, Name="ChapterDec", DataFormat=DataFormat.Default)]
        public string ChapterDec
        {
            get
            {
                return this._ChapterDec;
            }
            set
            {
                this._ChapterDec = value;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="ChapterName", DataFormat=DataFormat.Default)]
        public string ChapterName
        {
            get
            {
                return this._ChapterName;
            }
            set
            {
                this._ChapterName = value;
            }
        }

        [ProtoMember(1, IsRequired=true, Name="ChapterID", DataFormat=DataFormat.TwosComplement)]
        public int ChapterID
        {
            get
            {
                return this._ChapterID;
            }
            set
            {
                this._ChapterID = value;
            }
        }

        /// <summary>
        /// Tag 11 is the highest tag. It is required, so a zero difficulty is still written.
        /// </summary>
        [ProtoMember(11, IsRequired=true, Name="Difficulty", DataFormat=DataFormat.TwosComplement)]
        public int Difficulty
        {
            get
            {
                return this._Difficulty;
            }
            set
            {
                this._Difficulty = value;
            }
        }

        /// <summary>
        /// Not packed: each integer is written as its own tag-10 entry, and an empty list writes
        /// nothing at all.
        /// </summary>
        [ProtoMember(10, Name="Fights", DataFormat=DataFormat.TwosComplement)]
        public List<int> Fights
        {
            get
            {
                return this._Fights;
            }
        }

        /// <summary>
        /// Boxes holds IDCount sub-messages, so the Default format writes each one under tag 9 with
        /// a length prefix.
        /// </summary>
        [ProtoMember(9, Name="Boxes", DataFormat=DataFormat.Default)]
        public List<IDCount> Boxes
        {
            get
            {
                return this._Boxes;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="MapID", DataFormat=DataFormat.TwosComplement)]
        public int MapID
        {
            get
            {
                return this._MapID;
            }
            set
            {
                this._MapID = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="OpenLv", DataFormat=DataFormat.TwosComplement)]
        public int OpenLv
        {
            get
            {
                return this._OpenLv;
            }
            set
            {
                this._OpenLv = value;
            }
        }

        [ProtoMember(4, Name="NextChapters", DataFormat=DataFormat.TwosComplement)]
        public List<int> NextChapters
        {
            get
            {
                return this._NextChapters;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="SceneLine", DataFormat=DataFormat.TwosComplement)]
        public int SceneLine
        {
            get
            {
                return this._SceneLine;
            }
            set
            {
                this._SceneLine = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="Stars", DataFormat=DataFormat.TwosComplement)]
        public int Stars
        {
            get
            {
                return this._Stars;
            }
            set
            {
                this._Stars = value;
            }
        }
    }
}
