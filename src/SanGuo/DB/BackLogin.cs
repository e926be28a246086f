/*
 * Holds one login reward entry for protobuf-net: required ID and Turn on tags 1 and 3, an int list
 * Level on tag 2, and an IDCount list LoginReward on tag 4. As in the sibling classes, scalars are
 * written even when they are zero, and the lists are get-only instances that deserialization
 * appends to.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="BackLogin")]
    public class BackLogin : IExtensible
    {
        private int _ID;
        private readonly List<int> _Level = new List<int>();
        private int _Turn;
        private readonly List<IDCount> _LoginReward = new List<IDCount>();
        /// <summary>
        /// Allocated lazily through the explicit IExtensible member; it holds any tags other than 1
        /// to 4 found while reading.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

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

        [ProtoMember(2, Name="Level", DataFormat=DataFormat.TwosComplement)]
        public List<int> Level
        {
            get
            {
                return this._Level;
            }
        }

        [ProtoMember(4, Name="LoginReward")]
        public List<IDCount> LoginReward
        {
            get
            {
                return this._LoginReward;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="Turn", DataFormat=DataFormat.TwosComplement)]
        public int Turn
        {
            get
            {
                return this._Turn;
            }
            set
            {
                this._Turn = value;
            }
        }
    }
}
