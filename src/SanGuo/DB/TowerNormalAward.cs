/*
 * A protobuf-net contract keyed by TowerId that holds three separate IDCount lists: WinAward,
 * FirstWinAward and VipAward, under tags 2, 3 and 4. Each list exists from construction and is
 * written only when it is non-empty, so a list that was absent on the wire reads back as empty.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TowerNormalAward")]
	public class TowerNormalAward : global::ProtoBuf.IExtensible
	{
		private int _TowerId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TowerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TowerId
		{
			get { return _TowerId; }
			set { _TowerId = value; }
		}
		private readonly List<IDCount> _WinAward = new List<IDCount>();
		[global::ProtoBuf.ProtoMember(2, Name = @"WinAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> WinAward
		{
			get { return _WinAward; }
		}

		/// <summary>
		/// Entries from the three lists are never mixed on the wire, because each nested message
		/// carries its own list's tag number.
		/// </summary>
		private readonly List<IDCount> _FirstWinAward = new List<IDCount>();
		[global::ProtoBuf.ProtoMember(3, Name = @"FirstWinAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> FirstWinAward
		{
			get { return _FirstWinAward; }
		}

		private readonly List<IDCount> _VipAward = new List<IDCount>();
		[global::ProtoBuf.ProtoMember(4, Name = @"VipAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> VipAward
		{
			get { return _VipAward; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
