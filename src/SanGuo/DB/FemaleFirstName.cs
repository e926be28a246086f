/*
 * Protobuf-net contract for a record of a required integer ID and a required string Name, kept as
 * plain fields with no checks.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"FemaleFirstName")]
  [Serializable]
  public class FemaleFirstName : IExtensible {
    private int _ID;
    private string _Name;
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
    /// Name is a length-prefixed UTF-8 string, so each non-ASCII character adds more than one byte
    /// to its length.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name {
      get {
        return _Name;
      }
      set {
        _Name = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
