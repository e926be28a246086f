/*
 * A protobuf-net contract for one tower entry, with thirteen members under tags 1–13. Each member
 * is marked required, so every value is written even when it is zero. The integer members use
 * varint encoding, the strings are length-prefixed, and the type has no lists. TowerId is tag 2
 * here and is also a field in TowerAward and TowerNormalAward. Fields on the wire that this
 * contract doesn't declare are kept in the extension slot, so a read followed by a write keeps
 * them.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Tower")]
	public class Tower : global::ProtoBuf.IExtensible
	{
		private int _FightsSetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"FightsSetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FightsSetId
		{
			get { return _FightsSetId; }
			set { _FightsSetId = value; }
		}
		private int _TowerId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"TowerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TowerId
		{
			get { return _TowerId; }
			set { _TowerId = value; }
		}
		/// <summary>
		/// NameLanguageId, TipsLanguage and TeamLimitDesLanguage are strings, not ints, so they are
		/// length-prefixed on the wire whatever they contain.
		/// </summary>
		private string _NameLanguageId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"NameLanguageId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string NameLanguageId
		{
			get { return _NameLanguageId; }
			set { _NameLanguageId = value; }
		}
		private int _AvailableHeroNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"AvailableHeroNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AvailableHeroNum
		{
			get { return _AvailableHeroNum; }
			set { _AvailableHeroNum = value; }
		}
		private string _TypeName;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"TypeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TypeName
		{
			get { return _TypeName; }
			set { _TypeName = value; }
		}
		private int _MasterAvailable;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"MasterAvailable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MasterAvailable
		{
			get { return _MasterAvailable; }
			set { _MasterAvailable = value; }
		}
		/// <summary>
		/// WinConditionId and WinConditionValue are separate plain ints under tags 7 and 8. This
		/// type does not check any link between them.
		/// </summary>
		private int _WinConditionId;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"WinConditionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WinConditionId
		{
			get { return _WinConditionId; }
			set { _WinConditionId = value; }
		}
		private int _WinConditionValue;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"WinConditionValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WinConditionValue
		{
			get { return _WinConditionValue; }
			set { _WinConditionValue = value; }
		}
		/// <summary>
		/// Each member has a fixed tag. A new member must take an unused number such as 14 rather
		/// than shift the later tags, or stored data would be read into the wrong members.
		/// </summary>
		private int _BattleSceneId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"BattleSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BattleSceneId
		{
			get { return _BattleSceneId; }
			set { _BattleSceneId = value; }
		}
		private string _Model;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Model
		{
			get { return _Model; }
			set { _Model = value; }
		}
		private int _Power;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"Power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Power
		{
			get { return _Power; }
			set { _Power = value; }
		}
		private string _TipsLanguage;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"TipsLanguage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TipsLanguage
		{
			get { return _TipsLanguage; }
			set { _TipsLanguage = value; }
		}
		private string _TeamLimitDesLanguage;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"TeamLimitDesLanguage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TeamLimitDesLanguage
		{
			get { return _TeamLimitDesLanguage; }
			set { _TeamLimitDesLanguage = value; }
		}

		/// <summary>
		/// Stores undeclared wire fields so that a re-serialize writes them back unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
