/*
 * Holds a required integer ID (tag 1), a required string Icon1 (tag 2), a required integer Tips1
 * (tag 3) and a required string Title1 (tag 4) for protobuf-net. Every field is written on each
 * serialization.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Upgrade")]
  [Serializable]
  public class Upgrade : IExtensible {
    private int _ID;
    private string _Icon1;
    private int _Tips1;
    private string _Title1;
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
    [ProtoMember(2, IsRequired = true, Name=@"Icon1", DataFormat = DataFormat.Default)]
    public string Icon1 {
      get {
        return _Icon1;
      }
      set {
        _Icon1 = value;
      }
    }
    /// <summary>
    /// Tips1 is an integer while Icon1 and Title1 are strings, so it is varint encoded and cannot
    /// hold text.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Tips1", DataFormat = DataFormat.TwosComplement)]
    public int Tips1 {
      get {
        return _Tips1;
      }
      set {
        _Tips1 = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Title1", DataFormat = DataFormat.Default)]
    public string Title1 {
      get {
        return _Title1;
      }
      set {
        _Title1 = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
