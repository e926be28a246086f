/*
 * Holds one record of two required integers, ID and Default, and two required strings, Key and
 * Name, under tags 1 to 4 for protobuf-net.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SysSwitch")]
  [Serializable]
  public class SysSwitch : IExtensible {
    private int _ID;
    private int _Default;
    private string _Key;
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
    /// Nothing in protobuf-net treats this property as a default value; it is an ordinary required
    /// integer, written even when 0.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Default", DataFormat = DataFormat.TwosComplement)]
    public int Default {
      get {
        return _Default;
      }
      set {
        _Default = value;
      }
    }
    /// <summary>
    /// Strings are written as length-prefixed UTF-8 bytes, so Key and Name each cost their encoded
    /// length plus a prefix.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key {
      get {
        return _Key;
      }
      set {
        _Key = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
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
