/*
 * A protobuf-net contract for a team challenge monster entry, with eleven scalar members under
 * tags 1–11. Each member is marked required, so it is written even at its default value. The ints
 * use varint encoding, the two floats use four-byte fixed encoding, and the strings are
 * length-prefixed. Fields on the wire that this type doesn't declare are kept in the extension
 * slot, so they survive a round trip.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamChallengeMonster")]
	public class TeamChallengeMonster : global::ProtoBuf.IExtensible
	{
		private int _FightsSetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"FightsSetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FightsSetId
		{
			get { return _FightsSetId; }
			set { _FightsSetId = value; }
		}
		private string _NameLanguageId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"NameLanguageId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string NameLanguageId
		{
			get { return _NameLanguageId; }
			set { _NameLanguageId = value; }
		}
		private int _AvailableHeroNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"AvailableHeroNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AvailableHeroNum
		{
			get { return _AvailableHeroNum; }
			set { _AvailableHeroNum = value; }
		}
		private string _TypeName;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"TypeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TypeName
		{
			get { return _TypeName; }
			set { _TypeName = value; }
		}
		private int _BattleSceneId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"BattleSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BattleSceneId
		{
			get { return _BattleSceneId; }
			set { _BattleSceneId = value; }
		}
		private string _Model;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Model
		{
			get { return _Model; }
			set { _Model = value; }
		}
		/// <summary>
		/// Power and Speed are plain int varints: a value of 300 takes two bytes, while any
		/// negative value takes ten.
		/// </summary>
		private int _Power;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Power
		{
			get { return _Power; }
			set { _Power = value; }
		}
		private int _Speed;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		private string _TeamLimitDesLanguage;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"TeamLimitDesLanguage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TeamLimitDesLanguage
		{
			get { return _TeamLimitDesLanguage; }
			set { _TeamLimitDesLanguage = value; }
		}
		private float _LocationX;
		/// <summary>
		/// FixedSize stores the float as exactly four bytes (fixed32), so its encoded size does not
		/// depend on the value, unlike the varint ints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"LocationX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float LocationX
		{
			get { return _LocationX; }
			set { _LocationX = value; }
		}
		private float _LocationZ;
		/// <summary>
		/// Tag 11 is the highest one in use. A new member needs an unused number, because reusing
		/// or renumbering a tag would misread data that was already written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"LocationZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float LocationZ
		{
			get { return _LocationZ; }
			set { _LocationZ = value; }
		}

		/// <summary>
		/// Keeps wire fields unknown to this contract so that a read followed by a write does not
		/// drop them.
		/// </summary>
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
