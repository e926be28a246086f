/*
 * Holds one reward row keyed by ID: a day count, a reward type and a list of ID/count pairs. The
 * integers are required varints at tags 1, 2 and 4, and the list sits at tag 3 with one
 * length-prefixed field per element.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"LoginActReward")]
  [Serializable]
  public class LoginActReward : IExtensible {
    private int _ID;
    private int _Days;
    /// <summary>
    /// Never replaced after construction. Reading appends each tag-3 element here, so reading into
    /// a reused object keeps earlier entries.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _ItemReward = new List<global::SanGuo.DB.IDCount>();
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
    /// <summary>
    /// Days uses tag 2 and key byte 10, so Days = 7 becomes 10 07.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Days", DataFormat = DataFormat.TwosComplement)]
    public int Days {
      get {
        return _Days;
      }
      set {
        _Days = value;
      }
    }
    [ProtoMember(3, Name=@"ItemReward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ItemReward {
      get {
        return _ItemReward;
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
