/*
 * A protobuf-net contract that holds a reward list for a given Id, LevelId and PlayerNum. The
 * three ints are required and always written. The IDCount list under tag 4 is written only when it
 * has entries.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamChallengeReward")]
	public class TeamChallengeReward : global::ProtoBuf.IExtensible
	{
		private int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private int _LevelId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"LevelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LevelId
		{
			get { return _LevelId; }
			set { _LevelId = value; }
		}
		private int _PlayerNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"PlayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PlayerNum
		{
			get { return _PlayerNum; }
			set { _PlayerNum = value; }
		}
		/// <summary>
		/// Each IDCount is serialized as a nested message. Merging into an instance that already
		/// holds entries appends to them instead of clearing them.
		/// </summary>
		private readonly List<IDCount> _Reward = new List<IDCount>();
		[global::ProtoBuf.ProtoMember(4, Name = @"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> Reward
		{
			get { return _Reward; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
