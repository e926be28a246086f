/*
 * Pairs an integer ID with a surname string as a protobuf-net message. Both members are required,
 * at tags 1 and 2, and extra tags are kept in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"LastName")]
  [Serializable]
  public class LastName : IExtensible {
    private int _ID;
    private string _Surname;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID {
      get {
        return _ID;
      }
      set {
        _ID = value;
      }
    }
    /// <summary>
    /// Written as key byte 12, a varint byte length, then the UTF-8 bytes of Surname.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Surname", DataFormat = DataFormat.Default)]
    public string Surname {
      get {
        return _Surname;
      }
      set {
        _Surname = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
