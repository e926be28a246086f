/*
 * Holds one Mounts record as a protobuf message: nine required integers, a repeated integer list
 * under tag 8 and a repeated IDCount list under tag 10. Both lists are readonly and created with
 * the instance, so protobuf-net appends decoded items instead of replacing them. Unknown tags are
 * kept in the extension object.
 */
namespace SanGuo.DB
{
	
	using pb = global::ProtoBuf;
	using pbd = global::ProtoBuf.DataFormat;
	using scg = global::System.Collections.Generic;
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mounts")]
	public class Mounts : pb::IExtensible
	{
		
		private int _ID;
		private int _Index;
		private int _Star;
		private int _EquipCount;
		private int _MaxLevel;
		private int _Growing;
		private int _FeedCost;
		/// <summary>
		/// Never null, and empty when the field is absent. Each element is unpacked and written
		/// with key (8&lt;&lt;3)|0 = 0x40 before its varint.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _PropsCost = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Prob is a plain int. Nothing here limits it to any range.
		/// </summary>
		private int _Prob;
		/// <summary>
		/// Each IDCount entry is a nested, length-delimited message with key (10&lt;&lt;3)|2 =
		/// 0x52, followed by its byte length and its own encoded fields.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SanGuo.DB.IDCount> _Power = new global::System.Collections.Generic.List<SanGuo.DB.IDCount>();
		private int _UpgradeID;
		private pb::IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Star
		{
			get { return _Star; }
			set { _Star = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"EquipCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int EquipCount
		{
			get { return _EquipCount; }
			set { _EquipCount = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"MaxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MaxLevel
		{
			get { return _MaxLevel; }
			set { _MaxLevel = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Growing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Growing
		{
			get { return _Growing; }
			set { _Growing = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"FeedCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FeedCost
		{
			get { return _FeedCost; }
			set { _FeedCost = value; }
		}
		[global::ProtoBuf.ProtoMember(8, Name=@"PropsCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> PropsCost
		{
			get { return _PropsCost; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Prob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Prob
		{
			get { return _Prob; }
			set { _Prob = value; }
		}
		[global::ProtoBuf.ProtoMember(10, Name=@"Power", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SanGuo.DB.IDCount> Power
		{
			get { return _Power; }
		}
		/// <summary>
		/// Tag 11 fits a one-byte key, (11&lt;&lt;3)|0 = 0x58. Changing this number would break
		/// reading records stored with it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"UpgradeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UpgradeID
		{
			get { return _UpgradeID; }
			set { _UpgradeID = value; }
		}
		
		/// <summary>
		/// protobuf-net calls this explicit member to keep or return unknown fields. The extension
		/// storage is created only when createIfMissing is true.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
