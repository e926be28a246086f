/*
 * Holds one ModelSound record as a protobuf message: a required string key under tag 1 and two
 * repeated fields, a string list and an integer list. protobuf-net fills both lists by appending
 * to the readonly instances.
 */
namespace SanGuo.DB
{
	
	using pb = global::ProtoBuf;
	using pbd = global::ProtoBuf.DataFormat;
	using scg = global::System.Collections.Generic;
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModelSound")]
	public class ModelSound : pb::IExtensible
	{
		
		private string _ID;
		/// <summary>
		/// Initialized at construction and exposed without a setter, so the list is never null.
		/// Nothing in this class ties its length to SoundList's.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _ActionList = new global::System.Collections.Generic.List<string>();
		/// <summary>
		/// The integers are unpacked: each element is written with its own key, (3&lt;&lt;3)|0 =
		/// 0x18, then its varint.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _SoundList = new global::System.Collections.Generic.List<int>();
		private pb::IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"ActionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> ActionList
		{
			get { return _ActionList; }
		}
		[global::ProtoBuf.ProtoMember(3, Name=@"SoundList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> SoundList
		{
			get { return _SoundList; }
		}
		
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
