/*
 * Carries a Function record with protobuf-net: integer ID and OpenLevel as varints under tags 1
 * and 4, and string Key and Name as length-prefixed fields under tags 2 and 3.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Function")]
  [Serializable]
  public class Function : IExtensible {
    private int _ID;
    private string _Key;
    private string _Name;
    private int _OpenLevel;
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
    /// Strings go on the wire as UTF-8 with a length prefix. For tag 2 the key byte is 0x12, that
    /// is (2 &lt;&lt; 3) | 2, so a Key of "ab" takes four bytes: 12 02 61 62.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key {
      get {
        return _Key;
      }
      set {
        _Key = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name {
      get {
        return _Name;
      }
      set {
        _Name = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"OpenLevel", DataFormat = DataFormat.TwosComplement)]
    public int OpenLevel {
      get {
        return _OpenLevel;
      }
      set {
        _OpenLevel = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
