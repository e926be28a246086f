/*
 * Holds one MonsterProperty row as a protobuf message: eighteen required integers, each written as
 * a plain varint under tags 1 to 18, plus an extension object for unrecognized fields. No member
 * computes or checks anything. protobuf-net reads and writes the data field by field through the
 * properties.
 */
namespace SanGuo.DB
{
	
	using pb = global::ProtoBuf;
	using pbd = global::ProtoBuf.DataFormat;
	using scg = global::System.Collections.Generic;
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterProperty")]
	public class MonsterProperty : pb::IExtensible
	{
		
		/// <summary>
		/// A fresh instance holds 0 in every field until a caller or deserialization assigns one.
		/// Since each field is required, those zeros are still written.
		/// </summary>
		private int _ID;
		private int _Job;
		private int _MonsterLv;
		private int _Job1;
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
		private int _Dparry;
		private int _DCounterATK;
		private int _Parry;
		private int _Speed;
		private pb::IExtension extensionObject;
		
		/// <summary>
		/// A negative ID is sign-extended by TwosComplement and takes ten bytes. An ID of 5 takes
		/// two bytes in all, key 0x08 then 0x05.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Job
		{
			get { return _Job; }
			set { _Job = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MonsterLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MonsterLv
		{
			get { return _MonsterLv; }
			set { _MonsterLv = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Job1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Job1
		{
			get { return _Job1; }
			set { _Job1 = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HP
		{
			get { return _HP; }
			set { _HP = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Atk
		{
			get { return _Atk; }
			set { _Atk = value; }
		}
		/// <summary>
		/// Here DEF is tag 7 and Matk tag 8, while MonsterBase numbers Matk before DEF. Tags belong
		/// to each message type, so the same property name can carry different numbers in different
		/// messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"DEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DEF
		{
			get { return _DEF; }
			set { _DEF = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Matk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Matk
		{
			get { return _Matk; }
			set { _Matk = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"MDEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MDEF
		{
			get { return _MDEF; }
			set { _MDEF = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Hit
		{
			get { return _Hit; }
			set { _Hit = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Duck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Duck
		{
			get { return _Duck; }
			set { _Duck = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Crit
		{
			get { return _Crit; }
			set { _Crit = value; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"CounterCrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CounterCrit
		{
			get { return _CounterCrit; }
			set { _CounterCrit = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"CounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CounterATK
		{
			get { return _CounterATK; }
			set { _CounterATK = value; }
		}
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Dparry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Dparry
		{
			get { return _Dparry; }
			set { _Dparry = value; }
		}
		/// <summary>
		/// Tags 16 to 18 need a two-byte key. DCounterATK's key is (16&lt;&lt;3)|0 = 128, written
		/// 0x80 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"DCounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DCounterATK
		{
			get { return _DCounterATK; }
			set { _DCounterATK = value; }
		}
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Parry
		{
			get { return _Parry; }
			set { _Parry = value; }
		}
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		
		/// <summary>
		/// Explicit interface member used by protobuf-net to store fields it cannot map to a
		/// property. It allocates that storage only when createIfMissing is true.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
