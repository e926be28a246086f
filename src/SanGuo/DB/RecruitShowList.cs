/*
 * Pairs an int ID with an int HeroID as a protobuf-net contract; both are required tags written as
 * varints, and the explicit IExtensible member keeps unrecognised fields on a round trip.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;

    [Serializable, ProtoContract(Name="RecruitShowList")]
    public class RecruitShowList : IExtensible
    {
        private int _ID;
        private int _HeroID;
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

        /// <summary>
        /// Tag 2 is fixed on the wire; a value of 0 is still written because the member is
        /// required.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="HeroID", DataFormat=DataFormat.TwosComplement)]
        public int HeroID
        {
            get
            {
                return this._HeroID;
            }
            set
            {
                this._HeroID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
