/*
 * Protobuf-net contract for a record of two required integers, ID and LastTime, with an extension
 * buffer that keeps any fields this class does not declare.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampMineUpgrade")]
  [Serializable]
  public class CampMineUpgrade : IExtensible {
    private int _ID;
    private int _LastTime;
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
    /// TwosComplement writes a plain varint, so a non-negative LastTime such as 300 takes two bytes
    /// while any negative value takes ten.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"LastTime", DataFormat = DataFormat.TwosComplement)]
    public int LastTime {
      get {
        return _LastTime;
      }
      set {
        _LastTime = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
