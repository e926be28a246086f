/*
 * Maps a challenge count to the IDCount awards given for it, as a protobuf-net message.
 * ChallengeNum is at required tag 1 and Award is repeated at tag 2.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BarbarianTimesAward")]
    public class BarbarianTimesAward : global::ProtoBuf.IExtensible
    {
        private int _ChallengeNum;
        /// <summary>
        /// Readonly and exposed without a setter. Callers add or clear entries on this one list,
        /// and protobuf-net does the same when reading.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IDCount> _Award = new global::System.Collections.Generic.List<IDCount>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ChallengeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChallengeNum
        {
            get { return _ChallengeNum; }
            set { _ChallengeNum = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"Award")]
        public global::System.Collections.Generic.List<IDCount> Award
        {
            get { return _Award; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
