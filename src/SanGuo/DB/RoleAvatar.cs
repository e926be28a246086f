/*
 * Describes one record of an int AvatarID, three required strings, a required int and a list of
 * ints as a protobuf-net contract. Decoding sets each scalar through its setter and appends to the
 * get-only list, matched by tag number. Tags the class lacks go to the extension object.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="RoleAvatar")]
    public class RoleAvatar : IExtensible
    {
        private int _AvatarID;
        private string _Icon;
        private string _Model;
        private string _DesID;
        private int _VIPLevel;
        private IExtension extensionObject;
        /// <summary>
        /// A repeated int without IsPacked, so each element is written with its own tag 4 header;
        /// the list is created here and never null.
        /// </summary>
        private readonly List<int> _NewScale = new List<int>();

        [ProtoMember(1, IsRequired=true, Name="AvatarID", DataFormat=DataFormat.TwosComplement)]
        public int AvatarID
        {
            get
            {
                return this._AvatarID;
            }
            set
            {
                this._AvatarID = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="Icon", DataFormat=DataFormat.Default)]
        public string Icon
        {
            get
            {
                return this._Icon;
            }
            set
            {
                this._Icon = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="Model", DataFormat=DataFormat.Default)]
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

        [ProtoMember(4, Name="NewScale", DataFormat=DataFormat.TwosComplement)]
        public List<int> NewScale
        {
            get
            {
                return this._NewScale;
            }
        }

        /// <summary>
        /// DesID is a string, not an int, so it is written length-prefixed rather than as a varint.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="DesID", DataFormat=DataFormat.Default)]
        public string DesID
        {
            get
            {
                return this._DesID;
            }
            set
            {
                this._DesID = value;
            }
        }

        /// <summary>
        /// A required int on tag 6 after the list on tag 4 and the string on tag 5; it is written
        /// even when 0.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="VIPLevel", DataFormat=DataFormat.TwosComplement)]
        public int VIPLevel
        {
            get
            {
                return this._VIPLevel;
            }
            set
            {
                this._VIPLevel = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
