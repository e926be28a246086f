/*
 * Carries one MineUnlock record as a protobuf message: five required 32-bit integers under tags 1
 * to 5, plus an extension object that keeps any fields protobuf-net does not recognize. Because
 * each field is required, all five are written even when they hold zero.
 */
namespace SanGuo.DB
{
	
	using pb = global::ProtoBuf;
	using pbd = global::ProtoBuf.DataFormat;
	using scg = global::System.Collections.Generic;
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MineUnlock")]
	public class MineUnlock : pb::IExtensible
	{
		
		private int _ID;
		private int _Type;
		private int _RequiredLevel;
		private int _RequiredVipLevel;
		private int _InitialAwardTime;
		private pb::IExtension extensionObject;
		
		/// <summary>
		/// TwosComplement writes a plain varint. An ID of 1 becomes key 0x08 followed by 0x01,
		/// while any negative value is sign-extended and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RequiredLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RequiredLevel
		{
			get { return _RequiredLevel; }
			set { _RequiredLevel = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"RequiredVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RequiredVipLevel
		{
			get { return _RequiredVipLevel; }
			set { _RequiredVipLevel = value; }
		}
		/// <summary>
		/// A tag number is what identifies the field on the wire, not its Name. Changing 5 to
		/// another number would stop older data from filling this property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"InitialAwardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int InitialAwardTime
		{
			get { return _InitialAwardTime; }
			set { _InitialAwardTime = value; }
		}
		
		/// <summary>
		/// Kept off the public surface by explicit implementation. protobuf-net calls it while
		/// reading or writing, and it creates the extension storage only when createIfMissing is
		/// true.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
