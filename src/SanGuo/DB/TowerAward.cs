/*
 * A protobuf-net contract holding an ID, a TowerId and a WinAward list of IDCount entries. The two
 * ints are always written, and the list is written as one nested message per entry.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TowerAward")]
	public class TowerAward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The property is named ID here, while the sibling contracts use Id. Either way the wire
		/// tag is 1.
		/// </summary>
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _TowerId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"TowerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TowerId
		{
			get { return _TowerId; }
			set { _TowerId = value; }
		}
		/// <summary>
		/// There is no setter, so WinAward must be filled or cleared in place. Protobuf-net adds
		/// the entries it reads to this same instance.
		/// </summary>
		private readonly List<IDCount> _WinAward = new List<IDCount>();
		[global::ProtoBuf.ProtoMember(3, Name = @"WinAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> WinAward
		{
			get { return _WinAward; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
