/*
 * A protobuf-net message of five required integers numbered 1 to 5, read and written through its
 * attributes, with unknown fields kept in an extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroExp")]
  [Serializable]
  public class HeroExp : IExtensible {
    private int _ID;
    private int _ExpIndex;
    private int _Level;
    private int _RecycleExp;
    private int _ExpNeed;
    private IExtension extensionObject;

    /// <summary>
    /// Field numbers, not property names, identify values on the wire, so renumbering or reusing a
    /// number makes previously serialized data decode into the wrong property.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID {
      get {
        return _ID;
      }
      set {
        _ID = value;
      }
    }
    [ProtoMember(2, IsRequired = true, Name=@"ExpIndex", DataFormat = DataFormat.TwosComplement)]
    public int ExpIndex {
      get {
        return _ExpIndex;
      }
      set {
        _ExpIndex = value;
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
    [ProtoMember(4, IsRequired = true, Name=@"RecycleExp", DataFormat = DataFormat.TwosComplement)]
    public int RecycleExp {
      get {
        return _RecycleExp;
      }
      set {
        _RecycleExp = value;
      }
    }
    /// <summary>
    /// Being required, ExpNeed is written even when it is 0, so a reader always sees the value
    /// explicitly rather than relying on the default.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"ExpNeed", DataFormat = DataFormat.TwosComplement)]
    public int ExpNeed {
      get {
        return _ExpNeed;
      }
      set {
        _ExpNeed = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
