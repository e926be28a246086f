/*
 * Holds one record of three required integers, ID, RequiredLevel and RequiredVipLevel, as a
 * protobuf-net contract so it can be read from and written to the protobuf wire format. Unknown
 * fields are kept through the IExtensible hook.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampMineUnlock")]
  [Serializable]
  public class CampMineUnlock : IExtensible {
    private int _ID;
    private int _RequiredLevel;
    private int _RequiredVipLevel;
    private IExtension extensionObject;

    /// <summary>
    /// Tag numbers 1 to 3, not property names, identify fields on the wire, so changing a number
    /// breaks existing data while renaming a property does not.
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
    [ProtoMember(2, IsRequired = true, Name=@"RequiredLevel", DataFormat = DataFormat.TwosComplement)]
    public int RequiredLevel {
      get {
        return _RequiredLevel;
      }
      set {
        _RequiredLevel = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"RequiredVipLevel", DataFormat = DataFormat.TwosComplement)]
    public int RequiredVipLevel {
      get {
        return _RequiredVipLevel;
      }
      set {
        _RequiredVipLevel = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
