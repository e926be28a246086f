/*
 * A table row that ties an ID to a Language string and an int Level. protobuf-net encodes the ints
 * as varints and the string length-prefixed. Fields it does not recognize go into the extension
 * object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"VipShow")]
  [Serializable]
  public class VipShow : IExtensible {
    private int _ID;
    private string _Language;
    private int _Level;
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
    /// Unlike the ints, which start at zero, this string starts as null until it is set or read
    /// from data.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Language", DataFormat = DataFormat.Default)]
    public string Language {
      get {
        return _Language;
      }
      set {
        _Language = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level {
      get {
        return _Level;
      }
      set {
        _Level = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
