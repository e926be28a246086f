/*
 * Holds one MineSpeed record as a protobuf message that protobuf-net reads and writes: three
 * required scalars under tags 1 to 3 and a repeated IDCount list under tag 4. Unrecognized fields
 * go to the extension object, so they survive a read-then-write round trip.
 */
namespace SanGuo.DB
{
	
	using pb = global::ProtoBuf;
	using pbd = global::ProtoBuf.DataFormat;
	using scg = global::System.Collections.Generic;
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MineSpeed")]
	public class MineSpeed : pb::IExtensible
	{
		
		private int _Id;
		private string _Des;
		private int _LastTime;
		/// <summary>
		/// The list is created here and has no setter, so it is never null, an absent field leaves
		/// it empty, and deserializing into an existing instance appends to it. Each entry is a
		/// nested message written with key (4&lt;&lt;3)|2 = 0x22.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SanGuo.DB.IDCount> _Price = new global::System.Collections.Generic.List<SanGuo.DB.IDCount>();
		private pb::IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Des
		{
			get { return _Des; }
			set { _Des = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LastTime
		{
			get { return _LastTime; }
			set { _LastTime = value; }
		}
		[global::ProtoBuf.ProtoMember(4, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SanGuo.DB.IDCount> Price
		{
			get { return _Price; }
		}
		
		/// <summary>
		/// This explicit interface member is the hook protobuf-net uses to store or fetch unknown
		/// fields. The storage is allocated only when createIfMissing is true.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
