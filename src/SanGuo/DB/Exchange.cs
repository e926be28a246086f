/*
 * Protobuf-net contract for a record of five required integers: ID, CostValue, Count, ShopID and
 * ShopItemID. Properties are bare get/set over fields with no validation, so a zero or negative
 * Count or CostValue is stored and serialized as is. ShopID and ShopItemID are plain integers; no
 * lookup of them happens in this class.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Exchange")]
  [Serializable]
  public class Exchange : IExtensible {
    private int _ID;
    private int _CostValue;
    private int _Count;
    private int _ShopID;
    private int _ShopItemID;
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
    [ProtoMember(2, IsRequired = true, Name=@"CostValue", DataFormat = DataFormat.TwosComplement)]
    public int CostValue {
      get {
        return _CostValue;
      }
      set {
        _CostValue = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
    public int Count {
      get {
        return _Count;
      }
      set {
        _Count = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
    public int ShopID {
      get {
        return _ShopID;
      }
      set {
        _ShopID = value;
      }
    }
    /// <summary>
    /// Tag 5 is the last one declared; higher tags met on reading go to the extension buffer.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"ShopItemID", DataFormat = DataFormat.TwosComplement)]
    public int ShopItemID {
      get {
        return _ShopItemID;
      }
      set {
        _ShopItemID = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
