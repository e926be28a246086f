/*
 * A protobuf-net contract that maps a Rank to its ItemReward list of IDCount entries. Rank is tag
 * 1 and is always written, while the list under tag 2 may be empty.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TopCupReward")]
	public class TopCupReward : global::ProtoBuf.IExtensible
	{
		private int _Rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Rank
		{
			get { return _Rank; }
			set { _Rank = value; }
		}
		/// <summary>
		/// The list is created with the object, so ItemReward is never null, even when no items
		/// were read.
		/// </summary>
		private readonly List<IDCount> _ItemReward = new List<IDCount>();
		[global::ProtoBuf.ProtoMember(2, Name = @"ItemReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> ItemReward
		{
			get { return _ItemReward; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
