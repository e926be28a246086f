/*
 * Describes one team challenge level as a protobuf-net contract. It has seven scalar members under
 * tags 1–7, three integer lists under tags 8–10, and an extension slot. Protobuf-net reads and
 * writes the properties by tag number, so existing serialized data depends on the tag, not the
 * property name. The lists are created with the object and exposed only through a getter, so
 * deserialization fills those same instances and callers change them in place.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamChallengeLevel")]
	public class TeamChallengeLevel : global::ProtoBuf.IExtensible
	{
		private int _Id;
		/// <summary>
		/// IsRequired makes protobuf-net write the value even when it is zero. TwosComplement uses
		/// a plain varint, so a negative Id takes ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private string _Name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private string _Icon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		private string _Ground;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Ground", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Ground
		{
			get { return _Ground; }
			set { _Ground = value; }
		}
		private string _Info;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Info
		{
			get { return _Info; }
			set { _Info = value; }
		}
		private int _RequiredLevel;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"RequiredLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RequiredLevel
		{
			get { return _RequiredLevel; }
			set { _RequiredLevel = value; }
		}
		private int _MaxPlayerNum;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"MaxPlayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MaxPlayerNum
		{
			get { return _MaxPlayerNum; }
			set { _MaxPlayerNum = value; }
		}
		private readonly List<int> _MonsterGroup = new List<int>();
		/// <summary>
		/// This repeated field has no IsPacked, so each element is written with its own tag. An
		/// empty list writes nothing and reads back as an empty list, never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name = @"MonsterGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> MonsterGroup
		{
			get { return _MonsterGroup; }
		}

		private readonly List<int> _LevelChoose = new List<int>();
		[global::ProtoBuf.ProtoMember(9, Name = @"LevelChoose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> LevelChoose
		{
			get { return _LevelChoose; }
		}

		private readonly List<int> _Precious = new List<int>();
		[global::ProtoBuf.ProtoMember(10, Name = @"Precious", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Precious
		{
			get { return _Precious; }
		}

		/// <summary>
		/// Holds any fields read from the wire that no member declares, so they are written out
		/// again on the next serialize. The helper creates it only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
