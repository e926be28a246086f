/*
 * Describes one row of an event result table as a protobuf-net contract, together with a nested
 * enum of numeric event codes. Each property wraps a private field, and the serializer reads the
 * ProtoMember attributes to map each property to a field number and wire format. Fields this class
 * does not declare are kept in an extension object so they survive a read and write back. Many
 * enum members are aliases that share a number with an earlier member. The class and the enum do
 * not call each other, and no order of calls is needed beyond the serializer setting properties.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;
	
	/// <summary>
	/// Event result type row. All eight fields are required, so every row must supply each column,
	/// including the string ones.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ToolResult")]
	public class ToolResult : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Field 1 with TwosComplement is written as a plain varint. An ID of 5 takes one byte
		/// after key byte 8, which is (1 &lt;&lt; 3) | 0. Any negative ID takes ten bytes, because
		/// the sign extends to 64 bits.
		/// </summary>
		private int _ID;
		/// <summary>
		/// The number in ProtoMember identifies the value in stored data, not the property name or
		/// the declaration order. Renumbering or reusing 1 to 8 makes existing rows decode into the
		/// wrong property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _Key;
		/// <summary>
		/// Strings use wire type 2, so field 2's key byte is 18, which is (2 &lt;&lt; 3) | 2. The
		/// UTF-8 byte length follows, then the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		private string _Des;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		private int _Turn;
		/// <summary>
		/// A Turn of 300 needs two varint bytes (0xAC 0x02), because each byte carries seven bits
		/// and 300 exceeds 127.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Turn
		{
			get { return _Turn; }
			set { _Turn = value; }
		}
		private string _Icon;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		/// <summary>
		/// Reading matches field 6 by number, so renaming the C# property leaves stored data
		/// readable. Changing the Name string changes only the name the contract reports.
		/// </summary>
		private string _Tital;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Tital", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Tital
		{
			get { return _Tital; }
			set { _Tital = value; }
		}
		private string _LinkName;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"LinkName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string LinkName
		{
			get { return _LinkName; }
			set { _LinkName = value; }
		}
		private int _UILink;
		/// <summary>
		/// Field 8's key byte is 64, which is (8 &lt;&lt; 3) | 0. Tags up to 15 keep every key to
		/// one byte, so a ninth field numbered 9 to 15 costs no extra key byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"UILink", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UILink
		{
			get { return _UILink; }
			set { _UILink = value; }
		}

		/// <summary>
		/// Holds fields whose numbers this class does not declare, so extra data can be read and
		/// written back without loss. It stays null until something asks for it with
		/// createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this explicit interface member. With createIfMissing false it returns
		/// the current object, which is still null if no undeclared field has been seen.
		/// </summary>
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Enum values are the numbers written to the data, and ProtoEnum pins each name to its
		/// value. Renumbering an existing member changes what stored rows mean.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"EnumKeys")]
		public enum EnumKeys
		{
				
			/// <summary>
			/// Values 1 to 10 form a dense run. The gap up to 14 means no member exists for 11 to
			/// 13.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALPVE", Value = 1)]
			TOOLRESULT_DUALPVE = 1,
			/// <summary>
			/// default(EnumKeys) is 0, and no member has that value, so an unset variable of this
			/// type matches none of the names below.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALARENA", Value = 2)]
			TOOLRESULT_DUALARENA = 2,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALTRIALS", Value = 3)]
			TOOLRESULT_DUALTRIALS = 3,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALLEAGUEBOSS", Value = 4)]
			TOOLRESULT_DUALLEAGUEBOSS = 4,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALLEAGUECARBON", Value = 5)]
			TOOLRESULT_DUALLEAGUECARBON = 5,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALCAMPWAR", Value = 6)]
			TOOLRESULT_DUALCAMPWAR = 6,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALCAMPGRAIN", Value = 7)]
			TOOLRESULT_DUALCAMPGRAIN = 7,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALCAMPMINE", Value = 8)]
			TOOLRESULT_DUALCAMPMINE = 8,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALACTIVITY", Value = 9)]
			TOOLRESULT_DUALACTIVITY = 9,
			/// <summary>
			/// Casting an int to EnumKeys never throws. A stored 12 becomes a value that
			/// Enum.IsDefined reports as undefined and that ToString prints as "12".
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALACTIVITYBATTLE", Value = 10)]
			TOOLRESULT_DUALACTIVITYBATTLE = 10,

			/// <summary>
			/// A value with no declared member still fits in the enum's int storage in C#, but it
			/// has no name here.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALELITEPVE", Value = 14)]
			TOOLRESULT_DUALELITEPVE = 14,

			/// <summary>
			/// From here on the values step in blocks, for example 101, 201, 301 up to 601, then
			/// 1001 onward. A new member needs a value unused by the others.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DAILYLOGIN", Value = 101)]
			TOOLRESULT_DAILYLOGIN = 101,

			/// <summary>
			/// Each block start ends in 1 (101, 201, up to 601). That leaves values such as 102 to
			/// 200 free for more members in the same block, as the run from 40001 to 40004 shows.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ADDPAY", Value = 201)]
			TOOLRESULT_ADDPAY = 201,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_PAYREBATE", Value = 301)]
			TOOLRESULT_PAYREBATE = 301,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ADDCOST", Value = 401)]
			TOOLRESULT_ADDCOST = 401,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DAILYADDCOST", Value = 501)]
			TOOLRESULT_DAILYADDCOST = 501,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DAILYADDPAY", Value = 601)]
			TOOLRESULT_DAILYADDPAY = 601,

			/// <summary>
			/// From 1001 to 9001 the block starts step by 1000. From 10001 through 30001 they step
			/// by 10000.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALTRIALSREWARD", Value = 1001)]
			TOOLRESULT_DUALTRIALSREWARD = 1001,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALCAMPGRAINREWARD", Value = 2001)]
			TOOLRESULT_DUALCAMPGRAINREWARD = 2001,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_DUALCAMPMINEREWARD", Value = 3001)]
			TOOLRESULT_DUALCAMPMINEREWARD = 3001,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_EDITEVENT", Value = 4001)]
			TOOLRESULT_EDITEVENT = 4001,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ADDRECRUIT", Value = 5001)]
			TOOLRESULT_ADDRECRUIT = 5001,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_LOTTERY", Value = 6001)]
			TOOLRESULT_LOTTERY = 6001,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ACTIVERECRUIT", Value = 7001)]
			TOOLRESULT_ACTIVERECRUIT = 7001,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_NEWYEARACTIVITY", Value = 8001)]
			TOOLRESULT_NEWYEARACTIVITY = 8001,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_LUCKYTURNTABLE", Value = 9001)]
			TOOLRESULT_LUCKYTURNTABLE = 9001,

			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_NEWLUCKYTURNTABLE", Value = 10001)]
			TOOLRESULT_NEWLUCKYTURNTABLE = 10001,
				
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ADDARTIFACT", Value = 20001)]
			TOOLRESULT_ADDARTIFACT = 20001,
				
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ARTIFACTRANK", Value = 30001)]
			TOOLRESULT_ARTIFACTRANK = 30001,
			
			/// <summary>
			/// 40001 to 40004 are consecutive members within one block, unlike the single-value
			/// blocks before them.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ACTIVITYSHOP", Value = 40001)]
			TOOLRESULT_ACTIVITYSHOP = 40001,
			/// <summary>
			/// Only 40002 to 40004 of this block receive a second name further down. 40001 keeps a
			/// single name.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_PAYSUMDAY", Value = 40002)]
			TOOLRESULT_PAYSUMDAY = 40002,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_PAYRANK", Value = 40003)]
			TOOLRESULT_PAYRANK = 40003,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_COSTRANK", Value = 40004)]
			TOOLRESULT_COSTRANK = 40004,
			
			/// <summary>
			/// 50001 to 50003 share one block. The next free value in this block is 50004.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_ASEVENDAYTASK", Value = 50001)]
			TOOLRESULT_ASEVENDAYTASK = 50001,
			
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_COMMENT", Value = 50002)]
			TOOLRESULT_COMMENT = 50002,
			[global::ProtoBuf.ProtoEnum(Name = @"TOOLRESULT_LIKE", Value = 50003)]
			TOOLRESULT_LIKE = 50003,
			
			/// <summary>
			/// The names PromotionsProxy.ClientTopActive gives the server's event ids (TopActive.activeID,
			/// a row ID here): each is the event of the same kind above (401, 501, 50001 to 50003 are also
			/// read by number beside them).
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_DAILY_LOGIN_GIFT", Value = 101)]
			ACTIVE_CLIENT_ID_DAILY_LOGIN_GIFT = TOOLRESULT_DAILYLOGIN,
			/// <summary>
			/// Each alias takes its C# value from the member it names, but the ProtoEnum Value is a
			/// literal; here both read 201. If either one changes, they must be kept equal by hand.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_CHARGE_ACCUMULATED", Value = 201)]
			ACTIVE_CLIENT_ID_CHARGE_ACCUMULATED = TOOLRESULT_ADDPAY,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_FIRST_CHARGE_ACTIVE", Value = 301)]
			ACTIVE_CLIENT_ID_FIRST_CHARGE_ACTIVE = TOOLRESULT_PAYREBATE,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_ACCPAY", Value = 401)]
			ACTIVE_CLIENT_ID_ACCPAY = TOOLRESULT_ADDCOST,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_SINGLE_COST_GEM", Value = 501)]
			ACTIVE_CLIENT_ID_SINGLE_COST_GEM = TOOLRESULT_DAILYADDCOST,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_SINGLE_CHARGE", Value = 601)]
			ACTIVE_CLIENT_ID_SINGLE_CHARGE = TOOLRESULT_DAILYADDPAY,
			/// <summary>
			/// 5001 now has two names, so Enum.GetName or ToString on 5001 may return either
			/// TOOLRESULT_ADDRECRUIT or ACTIVE_CLIENT_ID_RECRUIT. Code should compare values, not
			/// printed names.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_RECRUIT", Value = 5001)]
			ACTIVE_CLIENT_ID_RECRUIT = TOOLRESULT_ADDRECRUIT,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_EQUIP_BUY", Value = 20001)]
			ACTIVE_CLIENT_ID_EQUIP_BUY = TOOLRESULT_ADDARTIFACT,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_EQUIP_BUY_RANK", Value = 30001)]
			ACTIVE_CLIENT_ID_EQUIP_BUY_RANK = TOOLRESULT_ARTIFACTRANK,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_PAY_SUMDAY_INFO", Value = 40002)]
			ACTIVE_CLIENT_ID_PAY_SUMDAY_INFO = TOOLRESULT_PAYSUMDAY,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_CHARGE_ACTIVE_RANK_INFO", Value = 40003)]
			ACTIVE_CLIENT_ID_CHARGE_ACTIVE_RANK_INFO = TOOLRESULT_PAYRANK,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_COST_ACTIVE_RANK_INFO", Value = 40004)]
			ACTIVE_CLIENT_ID_COST_ACTIVE_RANK_INFO = TOOLRESULT_COSTRANK,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_7_TASK", Value = 50001)]
			ACTIVE_CLIENT_ID_7_TASK = TOOLRESULT_ASEVENDAYTASK,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_PRAISE_COMMENT_COMMENT", Value = 50002)]
			ACTIVE_CLIENT_ID_PRAISE_COMMENT_COMMENT = TOOLRESULT_COMMENT,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_PRAISE_COMMENT_PRAISE", Value = 50003)]
			ACTIVE_CLIENT_ID_PRAISE_COMMENT_PRAISE = TOOLRESULT_LIKE,
			
			/// <summary>
			/// Events that no row above names take a block of their own.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_VIP_RETURN_DIAMOD", Value = 60001)]
			ACTIVE_CLIENT_ID_VIP_RETURN_DIAMOD = 60001,
			/// <summary>
			/// 60001 to 60004 use consecutive values within one block, so 60005 is the next unused
			/// value in it.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_DISCOUNT_GIFT", Value = 60002)]
			ACTIVE_CLIENT_ID_DISCOUNT_GIFT = 60002,
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_LIMIT_GIFT", Value = 60003)]
			ACTIVE_CLIENT_ID_LIMIT_GIFT = 60003,
			/// <summary>
			/// A new event code goes after this member with a value not used above. A repeated
			/// value would make the new name an alias rather than a new code.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"ACTIVE_CLIENT_ID_EXCHANGE_GIFT", Value = 60004)]
			ACTIVE_CLIENT_ID_EXCHANGE_GIFT = 60004,
		}
	}
}
