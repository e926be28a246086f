/*
 * Pairs a Level with a ChallengeId in a two-field protobuf-net contract. Both tags are required,
 * so both ints are always serialized, even when they are zero.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamChallengeLevelSearch")]
	public class TeamChallengeLevelSearch : global::ProtoBuf.IExtensible
	{
		private int _Level;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		private int _ChallengeId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ChallengeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChallengeId
		{
			get { return _ChallengeId; }
			set { _ChallengeId = value; }
		}

		/// <summary>
		/// Carries undeclared wire fields through a read and a re-write, the same way as the other
		/// contracts here.
		/// </summary>
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
