/*
 * Stores three required integers, ID, SkillID and SkillLv, under tags 1 to 3 for protobuf-net, so
 * a record always carries all three even when they are 0.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SoulSkill")]
  [Serializable]
  public class SoulSkill : IExtensible {
    private int _ID;
    private int _SkillID;
    private int _SkillLv;
    private IExtension extensionObject;

    /// <summary>
    /// The tag number, not the property name, identifies the field in the binary data; renumbering
    /// breaks reading of data already written.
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
    [ProtoMember(2, IsRequired = true, Name=@"SkillID", DataFormat = DataFormat.TwosComplement)]
    public int SkillID {
      get {
        return _SkillID;
      }
      set {
        _SkillID = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"SkillLv", DataFormat = DataFormat.TwosComplement)]
    public int SkillLv {
      get {
        return _SkillLv;
      }
      set {
        _SkillLv = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
