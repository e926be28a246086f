/*
 * Holds three required integers, ID, Level and Pay, under tags 1 to 3 for protobuf-net. Each is
 * written on every serialization, even when 0.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Vip")]
  [Serializable]
  public class Vip : IExtensible {
    private int _ID;
    private int _Level;
    private int _Pay;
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
    [ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level {
      get {
        return _Level;
      }
      set {
        _Level = value;
      }
    }
    /// <summary>
    /// Plain varint: a Pay of 1000 takes two bytes on the wire plus one for the tag, and a negative
    /// value takes ten.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Pay", DataFormat = DataFormat.TwosComplement)]
    public int Pay {
      get {
        return _Pay;
      }
      set {
        _Pay = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
