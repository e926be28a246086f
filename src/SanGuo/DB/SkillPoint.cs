/*
 * Pairs a required ID with a required Point as varint fields 1 and 2 of a protobuf-net message.
 * Each is written even when it is 0, and unknown fields survive a round trip through the extension
 * object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SkillPoint")]
  [Serializable]
  public class SkillPoint : IExtensible {
    private int _ID;
    private int _Point;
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
    [ProtoMember(2, IsRequired = true, Name=@"Point", DataFormat = DataFormat.TwosComplement)]
    public int Point {
      get {
        return _Point;
      }
      set {
        _Point = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
