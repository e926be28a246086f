/*
 * Describes one record of two required ints and two lists of IDCount entries as a protobuf-net
 * contract. The lists are get-only, created with the object and filled in place on decoding, and
 * unknown tags are kept through the IExtensible member.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="Rising")]
    public class Rising : IExtensible
    {
        private int _ID;
        private int _Time;
        private IExtension extensionObject;
        /// <summary>
        /// Neither list is ever null; an empty list writes no tag, and a reader then sees an empty
        /// list too.
        /// </summary>
        private readonly List<IDCount> _State = new List<IDCount>();
        private readonly List<IDCount> _Weather = new List<IDCount>();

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

        /// <summary>
        /// Required, so a value of 0 is still written under tag 2.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="Time", DataFormat=DataFormat.TwosComplement)]
        public int Time
        {
            get
            {
                return this._Time;
            }
            set
            {
                this._Time = value;
            }
        }

        [ProtoMember(3, Name="State", DataFormat=DataFormat.Default)]
        public List<IDCount> State
        {
            get
            {
                return this._State;
            }
        }

        [ProtoMember(4, Name="Weather", DataFormat=DataFormat.Default)]
        public List<IDCount> Weather
        {
            get
            {
                return this._Weather;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
