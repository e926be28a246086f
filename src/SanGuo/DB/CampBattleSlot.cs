/*
 * Row of the CampBattleSlot table as a protobuf-net message: three required ints, the slot ID,
 * UnlockLevel and UnlockVip, under tags 1 to 3.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampBattleSlot")]
  [Serializable]
  public class CampBattleSlot : IExtensible {
    private int _ID;
    private int _UnlockLevel;
    private int _UnlockVip;
    private IExtension extensionObject;

    /// <summary>
    /// TwosComplement encodes the ID as a plain varint, so 300 takes two bytes and any negative ID
    /// ten.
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
    /// <summary>
    /// IsRequired writes the value even when it is 0, so a zero level is sent rather than left to
    /// the reader's default.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"UnlockLevel", DataFormat = DataFormat.TwosComplement)]
    public int UnlockLevel {
      get {
        return _UnlockLevel;
      }
      set {
        _UnlockLevel = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"UnlockVip", DataFormat = DataFormat.TwosComplement)]
    public int UnlockVip {
      get {
        return _UnlockVip;
      }
      set {
        _UnlockVip = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
