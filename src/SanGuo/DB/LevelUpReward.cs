/*
 * Holds one reward row: an integer ID, a level, a reward type and a list of ID/count pairs. The
 * integers are required varints at tags 1, 3 and 4, and the list is written as one tag-2 field per
 * element.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"LevelUpReward")]
  [Serializable]
  public class LevelUpReward : IExtensible {
    private int _ID;
    /// <summary>
    /// Read-only and created with the object. Deserialization appends to it, so a row with no
    /// rewards reads back as an empty list, never null.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _ItemReward = new List<global::SanGuo.DB.IDCount>();
    private int _Level;
    private int _RewardType;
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
    [ProtoMember(2, Name=@"ItemReward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ItemReward {
      get {
        return _ItemReward;
      }
    }
    /// <summary>
    /// Level uses tag 3, key byte 18, so Level = 10 is written as 18 0A.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level {
      get {
        return _Level;
      }
      set {
        _Level = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"RewardType", DataFormat = DataFormat.TwosComplement)]
    public int RewardType {
      get {
        return _RewardType;
      }
      set {
        _RewardType = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
