/*
 * Holds one row as a protobuf-net message: a required ID, Day and Index, a list of IDCount entries
 * in Item, two int lists Price and ShowPrice, and a required RequiredVipLevel. Scalar members are
 * settable, while each list is exposed only through a getter, so callers and the deserializer both
 * fill the same list instance. Fields read from the wire that this class does not declare are kept
 * in extensionObject and written back out.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SevenDayShop")]
  [Serializable]
  public class SevenDayShop : IExtensible {
    private int _ID;
    private int _Day;
    private int _Index;
    /// <summary>
    /// Each IDCount entry is written as a nested message under field 4 (DataFormat.Default).
    /// Merging into an existing object appends the decoded entries instead of replacing the old
    /// ones.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Item = new List<global::SanGuo.DB.IDCount>();
    private readonly List<int> _Price = new List<int>();
    private int _RequiredVipLevel;
    private readonly List<int> _ShowPrice = new List<int>();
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
    [ProtoMember(4, Name=@"Item", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Item {
      get {
        return _Item;
      }
    }
    [ProtoMember(5, Name=@"Price", DataFormat = DataFormat.TwosComplement)]
    public List<int> Price {
      get {
        return _Price;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"RequiredVipLevel", DataFormat = DataFormat.TwosComplement)]
    public int RequiredVipLevel {
      get {
        return _RequiredVipLevel;
      }
      set {
        _RequiredVipLevel = value;
      }
    }
    [ProtoMember(7, Name=@"ShowPrice", DataFormat = DataFormat.TwosComplement)]
    public List<int> ShowPrice {
      get {
        return _ShowPrice;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
