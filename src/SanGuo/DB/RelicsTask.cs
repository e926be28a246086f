/*
 * Describes one record of seven required members, six ints and one string, as a protobuf-net
 * contract with no lists. Every member is written on serialization, default values included, and
 * set through its setter on decoding, matched by tag number. The explicit IExtensible member
 * stores any fields with tags this class lacks, so they are kept when the record is written back.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;

    [Serializable, ProtoContract(Name="RelicsTask")]
    public class RelicsTask : IExtensible
    {
        private int _ID;
        private int _CompleteType;
        private int _Value1;
        private int _Value2;
        private int _Value3;
        private string _TaskDes;
        private int _Weightnum;
        /// <summary>
        /// Null until the extension is first requested with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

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

        [ProtoMember(2, IsRequired=true, Name="CompleteType", DataFormat=DataFormat.TwosComplement)]
        public int CompleteType
        {
            get
            {
                return this._CompleteType;
            }
            set
            {
                this._CompleteType = value;
            }
        }

        /// <summary>
        /// Value1, Value2 and Value3 are plain required ints on tags 3 to 5; nothing here ties them
        /// to CompleteType or checks their range.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="Value1", DataFormat=DataFormat.TwosComplement)]
        public int Value1
        {
            get
            {
                return this._Value1;
            }
            set
            {
                this._Value1 = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="Value2", DataFormat=DataFormat.TwosComplement)]
        public int Value2
        {
            get
            {
                return this._Value2;
            }
            set
            {
                this._Value2 = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="Value3", DataFormat=DataFormat.TwosComplement)]
        public int Value3
        {
            get
            {
                return this._Value3;
            }
            set
            {
                this._Value3 = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="TaskDes", DataFormat=DataFormat.Default)]
        public string TaskDes
        {
            get
            {
                return this._TaskDes;
            }
            set
            {
                this._TaskDes = value;
            }
        }

        /// <summary>
        /// Tag 7 is the highest in use; a new field needs an unused tag number, since reusing one
        /// changes how stored data decodes.
        /// </summary>
        [ProtoMember(7, IsRequired=true, Name="Weightnum", DataFormat=DataFormat.TwosComplement)]
        public int Weightnum
        {
            get
            {
                return this._Weightnum;
            }
            set
            {
                this._Weightnum = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
