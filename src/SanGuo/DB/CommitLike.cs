/*
 * Stores three required strings for protobuf-net: RoadId at tag 1, CommitURL at tag 2 and LikeURL
 * at tag 3. The URLs are kept as plain text, and nothing here parses, validates or opens them.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="CommitLike")]
    public class CommitLike : IExtensible
    {
        /// <summary>
        /// RoadId is a string, not an integer like the ID fields of the other records, so it
        /// compares as text.
        /// </summary>
        private string _RoadId;
        private string _CommitURL;
        private string _LikeURL;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(2, IsRequired=true, Name="CommitURL", DataFormat=DataFormat.Default)]
        public string CommitURL
        {
            get
            {
                return this._CommitURL;
            }
            set
            {
                this._CommitURL = value;
            }
        }

        /// <summary>
        /// Written as length-prefixed UTF-8, like the other strings.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="LikeURL", DataFormat=DataFormat.Default)]
        public string LikeURL
        {
            get
            {
                return this._LikeURL;
            }
            set
            {
                this._LikeURL = value;
            }
        }

        [ProtoMember(1, IsRequired=true, Name="RoadId", DataFormat=DataFormat.Default)]
        public string RoadId
        {
            get
            {
                return this._RoadId;
            }
            set
            {
                this._RoadId = value;
            }
        }
    }
}
