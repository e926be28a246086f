/*
 * Holds three required integers, ID, Value1 and Value2, under tags 1 to 3 for protobuf-net. All
 * are written on every serialization, zero included.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"TalentBase")]
  [Serializable]
  public class TalentBase : IExtensible {
    private int _ID;
    private int _Value1;
    private int _Value2;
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
    [ProtoMember(2, IsRequired = true, Name=@"Value1", DataFormat = DataFormat.TwosComplement)]
    public int Value1 {
      get {
        return _Value1;
      }
      set {
        _Value1 = value;
      }
    }
    /// <summary>
    /// Varint encoding: 300 takes two bytes and any negative number takes ten, so record size
    /// depends on the values stored.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Value2", DataFormat = DataFormat.TwosComplement)]
    public int Value2 {
      get {
        return _Value2;
      }
      set {
        _Value2 = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
