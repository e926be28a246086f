/*
 * Describes one monster entry as a protobuf message handled by protobuf-net. It has thirty-six
 * required fields (thirty-two integers written as plain varints and four strings) plus one
 * repeated integer list, Label, under tag 35. The properties only store and return values, with no
 * validation, conversion or links between fields. Any tags the reader does not know are kept in
 * the extension object, so a read-then-write round trip preserves them.
 */
namespace SanGuo.DB
{
	
	using pb = global::ProtoBuf;
	using pbd = global::ProtoBuf.DataFormat;
	using scg = global::System.Collections.Generic;
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterBase")]
	public class MonsterBase : pb::IExtensible
	{
		
		/// <summary>
		/// Field tags 1 to 15 get a one-byte key. A MonsterID of 7 is written as 0x08 0x07.
		/// </summary>
		private int _MonsterID;
		private int _Country;
		/// <summary>
		/// Model, Name, HeroIcon and MonsterSpeaking start as null on a new instance. Only a caller
		/// or deserialization sets them.
		/// </summary>
		private string _Model;
		private string _Name;
		private int _Star;
		private int _Job;
		/// <summary>
		/// Stored as an int, so any integer is accepted and written as given, not limited to 0 and
		/// 1.
		/// </summary>
		private int _IsBoss;
		private int _Scale;
		private int _SkillID;
		private int _AngerSkillID;
		private int _GiftSkillID;
		private int _CounterATKSkillID;
		private int _SAngerSkillID;
		private int _StartSkillID;
		private int _DieSkillID;
		/// <summary>
		/// Anger and MaxAnger are independent fields. Nothing here keeps Anger at or below
		/// MaxAnger.
		/// </summary>
		private int _Anger;
		private int _MaxAnger;
		private int _SkillStartRate;
		private int _SkillAddRate;
		private int _HP;
		private int _Atk;
		private int _Matk;
		private int _DEF;
		private int _MDEF;
		private int _Hit;
		private int _Duck;
		private int _Crit;
		private int _CounterCrit;
		private int _CounterATK;
		private int _DCounterATK;
		private int _Parry;
		private int _Speed;
		private string _HeroIcon;
		private string _MonsterSpeaking;
		/// <summary>
		/// Readonly and created here, so deserialization adds decoded values to this list. An
		/// instance read twice accumulates entries from both reads.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _Label = new global::System.Collections.Generic.List<int>();
		private int _RelateHero;
		private int _ArmId;
		private pb::IExtension extensionObject;
		
		/// <summary>
		/// IsRequired makes protobuf-net emit the field even at its default. A zero MonsterID still
		/// appears on the wire as 0x08 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MonsterID
		{
			get { return _MonsterID; }
			set { _MonsterID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Country
		{
			get { return _Country; }
			set { _Country = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Model
		{
			get { return _Model; }
			set { _Model = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Star
		{
			get { return _Star; }
			set { _Star = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Job
		{
			get { return _Job; }
			set { _Job = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"IsBoss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsBoss
		{
			get { return _IsBoss; }
			set { _IsBoss = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Scale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Scale
		{
			get { return _Scale; }
			set { _Scale = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SkillID
		{
			get { return _SkillID; }
			set { _SkillID = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"AngerSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AngerSkillID
		{
			get { return _AngerSkillID; }
			set { _AngerSkillID = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"GiftSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GiftSkillID
		{
			get { return _GiftSkillID; }
			set { _GiftSkillID = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"CounterATKSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CounterATKSkillID
		{
			get { return _CounterATKSkillID; }
			set { _CounterATKSkillID = value; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"SAngerSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SAngerSkillID
		{
			get { return _SAngerSkillID; }
			set { _SAngerSkillID = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"StartSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StartSkillID
		{
			get { return _StartSkillID; }
			set { _StartSkillID = value; }
		}
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"DieSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DieSkillID
		{
			get { return _DieSkillID; }
			set { _DieSkillID = value; }
		}
		/// <summary>
		/// From tag 16 on, each key needs two bytes: (16&lt;&lt;3)|0 = 128, written 0x80 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Anger
		{
			get { return _Anger; }
			set { _Anger = value; }
		}
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"MaxAnger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MaxAnger
		{
			get { return _MaxAnger; }
			set { _MaxAnger = value; }
		}
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"SkillStartRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SkillStartRate
		{
			get { return _SkillStartRate; }
			set { _SkillStartRate = value; }
		}
		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"SkillAddRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SkillAddRate
		{
			get { return _SkillAddRate; }
			set { _SkillAddRate = value; }
		}
		/// <summary>
		/// A negative HP, like any negative int in this class, costs ten bytes on the wire because
		/// TwosComplement sign-extends it to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HP
		{
			get { return _HP; }
			set { _HP = value; }
		}
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"Atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Atk
		{
			get { return _Atk; }
			set { _Atk = value; }
		}
		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"Matk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Matk
		{
			get { return _Matk; }
			set { _Matk = value; }
		}
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"DEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DEF
		{
			get { return _DEF; }
			set { _DEF = value; }
		}
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"MDEF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MDEF
		{
			get { return _MDEF; }
			set { _MDEF = value; }
		}
		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"Hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Hit
		{
			get { return _Hit; }
			set { _Hit = value; }
		}
		[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"Duck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Duck
		{
			get { return _Duck; }
			set { _Duck = value; }
		}
		[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Crit
		{
			get { return _Crit; }
			set { _Crit = value; }
		}
		[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"CounterCrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CounterCrit
		{
			get { return _CounterCrit; }
			set { _CounterCrit = value; }
		}
		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"CounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CounterATK
		{
			get { return _CounterATK; }
			set { _CounterATK = value; }
		}
		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"DCounterATK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DCounterATK
		{
			get { return _DCounterATK; }
			set { _DCounterATK = value; }
		}
		[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"Parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Parry
		{
			get { return _Parry; }
			set { _Parry = value; }
		}
		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		/// <summary>
		/// Strings are length-delimited UTF-8. Tag 33 gives the key (33&lt;&lt;3)|2 = 266, written
		/// 0x8A 0x02, followed by the byte length and the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"HeroIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string HeroIcon
		{
			get { return _HeroIcon; }
			set { _HeroIcon = value; }
		}
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"MonsterSpeaking", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string MonsterSpeaking
		{
			get { return _MonsterSpeaking; }
			set { _MonsterSpeaking = value; }
		}
		/// <summary>
		/// There is no setter, so callers change the list in place with Add or Clear and cannot
		/// replace it. It is written unpacked: each element has key (35&lt;&lt;3)|0 = 280, written
		/// 0x98 0x02, so three labels cost three keys.
		/// </summary>
		[global::ProtoBuf.ProtoMember(35, Name=@"Label", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> Label
		{
			get { return _Label; }
		}
		/// <summary>
		/// The tag numbers, not the declaration order, bind stored data to properties. Renumbering
		/// 36 or 37 would leave values written under the old numbers in the extension object
		/// instead.
		/// </summary>
		[global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"RelateHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RelateHero
		{
			get { return _RelateHero; }
			set { _RelateHero = value; }
		}
		[global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"ArmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ArmId
		{
			get { return _ArmId; }
			set { _ArmId = value; }
		}
		
		/// <summary>
		/// protobuf-net calls this explicit hook to park unknown fields. The extension storage is
		/// created lazily, only when createIfMissing is true.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
