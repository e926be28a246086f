/*
 * Holds one row as a protobuf-net message with seven required int scalars (ID, Count,
 * CountCondition, ShopID, ShopItemID, Show and ShowLevel) and three repeated int lists (CostValue,
 * Limit and PayValue). Scalars are plain get/set pairs with no validation, so any int, including
 * zero or a negative number, is stored as given. The lists are readonly and exposed only by their
 * getters, so callers add or clear items on the returned instance.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Shopitem")]
  [Serializable]
  public class Shopitem : IExtensible {
    private int _ID;
    private readonly List<int> _CostValue = new List<int>();
    private int _Count;
    private int _CountCondition;
    private readonly List<int> _Limit = new List<int>();
    private readonly List<int> _PayValue = new List<int>();
    private int _ShopID;
    private int _ShopItemID;
    private int _Show;
    private int _ShowLevel;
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
    /// CostValue, Limit and PayValue are independent on the wire. Nothing in this class keeps their
    /// lengths in step, so code that reads them by a shared index must check each list's Count.
    /// </summary>
    [ProtoMember(2, Name=@"CostValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> CostValue {
      get {
        return _CostValue;
      }
    }
    /// <summary>
    /// TwosComplement encodes the value as a plain varint, so a negative Count takes ten bytes on
    /// the wire while a value from 0 to 127 takes one.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
    public int Count {
      get {
        return _Count;
      }
      set {
        _Count = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"CountCondition", DataFormat = DataFormat.TwosComplement)]
    public int CountCondition {
      get {
        return _CountCondition;
      }
      set {
        _CountCondition = value;
      }
    }
    [ProtoMember(5, Name=@"Limit", DataFormat = DataFormat.TwosComplement)]
    public List<int> Limit {
      get {
        return _Limit;
      }
    }
    [ProtoMember(6, Name=@"PayValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> PayValue {
      get {
        return _PayValue;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
    public int ShopID {
      get {
        return _ShopID;
      }
      set {
        _ShopID = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"ShopItemID", DataFormat = DataFormat.TwosComplement)]
    public int ShopItemID {
      get {
        return _ShopItemID;
      }
      set {
        _ShopItemID = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"Show", DataFormat = DataFormat.TwosComplement)]
    public int Show {
      get {
        return _Show;
      }
      set {
        _Show = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"ShowLevel", DataFormat = DataFormat.TwosComplement)]
    public int ShowLevel {
      get {
        return _ShowLevel;
      }
      set {
        _ShowLevel = value;
      }
    }
    /// <summary>
    /// Creates the extension store only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
