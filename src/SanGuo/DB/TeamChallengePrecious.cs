/*
 * Maps an Id to a PreciousShow list of IDCount entries. Each entry is written under tag 2 as its
 * own length-delimited nested message.
 */
namespace SanGuo.DB
{
	using global::System;
	using global::System.IO;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamChallengePrecious")]
	public class TeamChallengePrecious : global::ProtoBuf.IExtensible
	{
		private int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		/// <summary>
		/// The list is readonly and has only a getter. Deserialization appends to this list, and
		/// callers must reuse it rather than replace it.
		/// </summary>
		private readonly List<IDCount> _PreciousShow = new List<IDCount>();
		[global::ProtoBuf.ProtoMember(2, Name = @"PreciousShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IDCount> PreciousShow
		{
			get { return _PreciousShow; }
		}

		private IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
