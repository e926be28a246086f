/*
 * Protobuf-net contract for a record of required integers ID, Day, Index and PaySum plus a
 * repeated list of IDCount entries in ItemReward. The list is created with the object and exposed
 * without a setter, so the deserializer appends items into it.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"DailySumPayReward")]
  [Serializable]
  public class DailySumPayReward : IExtensible {
    private int _ID;
    private int _Day;
    private int _Index;
    /// <summary>
    /// Readonly, so the list instance never changes; callers edit its contents instead.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _ItemReward = new List<global::SanGuo.DB.IDCount>();
    private int _PaySum;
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
    [ProtoMember(2, IsRequired = true, Name=@"Day", DataFormat = DataFormat.TwosComplement)]
    public int Day {
      get {
        return _Day;
      }
      set {
        _Day = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
    public int Index {
      get {
        return _Index;
      }
      set {
        _Index = value;
      }
    }
    /// <summary>
    /// Not required: an empty list writes nothing, and reading into an existing instance adds to
    /// the items already there instead of replacing them.
    /// </summary>
    [ProtoMember(4, Name=@"ItemReward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ItemReward {
      get {
        return _ItemReward;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"PaySum", DataFormat = DataFormat.TwosComplement)]
    public int PaySum {
      get {
        return _PaySum;
      }
      set {
        _PaySum = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
