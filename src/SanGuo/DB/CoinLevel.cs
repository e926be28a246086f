/*
 * Maps a level to a GetNum count as a protobuf-net message with two required integers, Level at
 * tag 1 and GetNum at tag 2. Both are always written, even when zero, and the class does no lookup
 * or validation of its own.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="CoinLevel")]
    public class CoinLevel : IExtensible
    {
        private int _Level;
        private int _GetNum;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(2, IsRequired=true, Name="GetNum", DataFormat=DataFormat.TwosComplement)]
        public int GetNum
        {
            get
            {
                return this._GetNum;
            }
            set
            {
                this._GetNum = value;
            }
        }

        /// <summary>
        /// Level is tag 1 even though its property is declared after GetNum; the tag, not the
        /// order, fixes its place in the data.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="Level", DataFormat=DataFormat.TwosComplement)]
        public int Level
        {
            get
            {
                return this._Level;
            }
            set
            {
                this._Level = value;
            }
        }
    }
}
