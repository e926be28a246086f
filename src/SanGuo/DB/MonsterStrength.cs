/*
 * Carries one MonsterStrength row as a protobuf message: sixteen required integers under tags 1 to
 * 16, all encoded as plain varints. There is also an extension object that holds tags the reader
 * does not recognize. The properties are pass-throughs with no range checks, so whatever integers
 * are set are written exactly.
 */
namespace SanGuo.DB
{
	
	using pb = global::ProtoBuf;
	using pbd = global::ProtoBuf.DataFormat;
	using scg = global::System.Collections.Generic;
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterStrength")]
	public class MonsterStrength : pb::IExtensible
	{
		
		/// <summary>
		/// Each backing field starts at 0 and is written even then, because every member is marked
		/// required.
		/// </summary>
		private int _ID;
		private int _HP;
		private int _Atk;
		private int _DEF;
		private int _Matk;
		private int _MDEF;
		private int _Hit;
		private int _Duck;
		private int _Crit;
		private int _CounterCrit;
		private int _CounterATK;
		private int _DCounterATK;
		private int _Parry;
		private int _Speed;
		private int _Difficulty;
		private int _Strength;
		private pb::IExtension extensionObject;
		
		/// <summary>
		/// Tag 1 with wire type 0 gives key 0x08. An ID of 300 follows as the varint 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HP
		{
			get { return _HP; }
			set { _HP = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Atk
		{
			get { return _Atk; }
			set { _Atk = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DEF
		{
			get { return _DEF; }
			set { _DEF = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Matk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Matk
		{
			get { return _Matk; }
			set { _Matk = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"MDEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MDEF
		{
			get { return _MDEF; }
			set { _MDEF = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Hit
		{
			get { return _Hit; }
			set { _Hit = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Duck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Duck
		{
			get { return _Duck; }
			set { _Duck = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Crit
		{
			get { return _Crit; }
			set { _Crit = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"CounterCrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CounterCrit
		{
			get { return _CounterCrit; }
			set { _CounterCrit = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"CounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CounterATK
		{
			get { return _CounterATK; }
			set { _CounterATK = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"DCounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DCounterATK
		{
			get { return _DCounterATK; }
			set { _DCounterATK = value; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Parry
		{
			get { return _Parry; }
			set { _Parry = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		/// <summary>
		/// Difficulty and Strength are separate fields. The class does not derive one from the
		/// other or from the stat fields above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Difficulty
		{
			get { return _Difficulty; }
			set { _Difficulty = value; }
		}
		/// <summary>
		/// Tag 16 is the only one here that needs a two-byte key, (16&lt;&lt;3)|0 = 128, written
		/// 0x80 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Strength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Strength
		{
			get { return _Strength; }
			set { _Strength = value; }
		}
		
		/// <summary>
		/// Explicit hook for protobuf-net's unknown-field storage. It creates that storage only
		/// when createIfMissing is true.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
