/*
 * Pairs a required integer ID at tag 1 with a required integer ItemID at tag 2 for protobuf-net;
 * both are written even when 0.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"TalentDrawChooseItem")]
  [Serializable]
  public class TalentDrawChooseItem : IExtensible {
    private int _ID;
    private int _ItemID;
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
    [ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
    public int ItemID {
      get {
        return _ItemID;
      }
      set {
        _ItemID = value;
      }
    }
    /// <summary>
    /// This is an explicit interface implementation, so callers reach it only through IExtensible,
    /// as protobuf-net does.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
