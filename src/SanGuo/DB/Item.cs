/*
 * Describes one item as a protobuf-net message of 26 tagged members: integer settings, five
 * strings, one list of integers and five lists of ID/count pairs. Scalar and string members are
 * required, so serialization writes each of them even at its default. List members write one field
 * per element and nothing when empty. Lists are filled on read by appending to the instances the
 * object creates. Tags not in this contract are kept in the extension object on read.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Item")]
  [Serializable]
  public class Item : IExtensible {

    /// <summary>
    /// Values are written as varints of their numbers, so three goes out as 03. There is no member
    /// for 0, which is the default of any Star variable, so an unset Star has no name here.
    /// </summary>
    [ProtoContract(Name=@"Star")]
    public enum Star {
      [ProtoEnum(Name=@"one")]
      one = 1,
      [ProtoEnum(Name=@"two")]
      two = 2,
      [ProtoEnum(Name=@"three")]
      three = 3,
      [ProtoEnum(Name=@"four")]
      four = 4,
      [ProtoEnum(Name=@"five")]
      five = 5,
    }

    private int _ItemID;
    /// <summary>
    /// The IDCount lists have no setters. Deserialization adds each incoming element to the list
    /// held in this field, so the list is never null, but reading twice into the same object
    /// doubles its entries.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _CombineCost = new List<global::SanGuo.DB.IDCount>();
    private int _CombineCount;
    private readonly List<global::SanGuo.DB.IDCount> _CombineRequire = new List<global::SanGuo.DB.IDCount>();
    private int _CombineResult;
    private int _ErrorType;
    private int _ItemColor;
    /// <summary>
    /// The five string fields start as null until a setter or a read assigns them.
    /// </summary>
    private string _ItemDes;
    private string _ItemDes1;
    private int _ItemEffectValue;
    private string _ItemIcon;
    private string _ItemName;
    private readonly List<global::SanGuo.DB.IDCount> _ItemProduce = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _ItemPropCost = new List<global::SanGuo.DB.IDCount>();
    private int _ItemPropType;
    private int _ItemPropValue;
    private int _ItemSave;
    private int _ItemSequence;
    private int _ItemType;
    private int _MaxUse;
    private int _Prop;
    /// <summary>
    /// Repeated int without IsPacked: each element gets its own key. Tag 22 needs the two-byte key
    /// B0 01, so a list holding 7 and 9 is written as B0 01 07 B0 01 09.
    /// </summary>
    private readonly List<int> _Recycle = new List<int>();
    private readonly List<global::SanGuo.DB.IDCount> _RecycleItem = new List<global::SanGuo.DB.IDCount>();
    private int _TalentExp;
    private int _CombineType;
    private string _ItemPropLimit;
    private IExtension extensionObject;

    /// <summary>
    /// Tags 1 to 15 fit a one-byte key, so ItemID = 300 is written as 08 AC 02. Members from tag 16
    /// up, such as ItemPropValue, spend two bytes on the key.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
    public int ItemID {
      get {
        return _ItemID;
      }
      set {
        _ItemID = value;
      }
    }
    [ProtoMember(2, Name=@"CombineCost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> CombineCost {
      get {
        return _CombineCost;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"CombineCount", DataFormat = DataFormat.TwosComplement)]
    public int CombineCount {
      get {
        return _CombineCount;
      }
      set {
        _CombineCount = value;
      }
    }
    [ProtoMember(4, Name=@"CombineRequire", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> CombineRequire {
      get {
        return _CombineRequire;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"CombineResult", DataFormat = DataFormat.TwosComplement)]
    public int CombineResult {
      get {
        return _CombineResult;
      }
      set {
        _CombineResult = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"ErrorType", DataFormat = DataFormat.TwosComplement)]
    public int ErrorType {
      get {
        return _ErrorType;
      }
      set {
        _ErrorType = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"ItemColor", DataFormat = DataFormat.TwosComplement)]
    public int ItemColor {
      get {
        return _ItemColor;
      }
      set {
        _ItemColor = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"ItemDes", DataFormat = DataFormat.Default)]
    public string ItemDes {
      get {
        return _ItemDes;
      }
      set {
        _ItemDes = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"ItemDes1", DataFormat = DataFormat.Default)]
    public string ItemDes1 {
      get {
        return _ItemDes1;
      }
      set {
        _ItemDes1 = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"ItemEffectValue", DataFormat = DataFormat.TwosComplement)]
    public int ItemEffectValue {
      get {
        return _ItemEffectValue;
      }
      set {
        _ItemEffectValue = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"ItemIcon", DataFormat = DataFormat.Default)]
    public string ItemIcon {
      get {
        return _ItemIcon;
      }
      set {
        _ItemIcon = value;
      }
    }
    [ProtoMember(12, IsRequired = true, Name=@"ItemName", DataFormat = DataFormat.Default)]
    public string ItemName {
      get {
        return _ItemName;
      }
      set {
        _ItemName = value;
      }
    }
    [ProtoMember(13, Name=@"ItemProduce", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ItemProduce {
      get {
        return _ItemProduce;
      }
    }
    [ProtoMember(14, Name=@"ItemPropCost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ItemPropCost {
      get {
        return _ItemPropCost;
      }
    }
    [ProtoMember(15, IsRequired = true, Name=@"ItemPropType", DataFormat = DataFormat.TwosComplement)]
    public int ItemPropType {
      get {
        return _ItemPropType;
      }
      set {
        _ItemPropType = value;
      }
    }
    [ProtoMember(16, IsRequired = true, Name=@"ItemPropValue", DataFormat = DataFormat.TwosComplement)]
    public int ItemPropValue {
      get {
        return _ItemPropValue;
      }
      set {
        _ItemPropValue = value;
      }
    }
    [ProtoMember(17, IsRequired = true, Name=@"ItemSave", DataFormat = DataFormat.TwosComplement)]
    public int ItemSave {
      get {
        return _ItemSave;
      }
      set {
        _ItemSave = value;
      }
    }
    [ProtoMember(18, IsRequired = true, Name=@"ItemSequence", DataFormat = DataFormat.TwosComplement)]
    public int ItemSequence {
      get {
        return _ItemSequence;
      }
      set {
        _ItemSequence = value;
      }
    }
    /// <summary>
    /// No setter in this class checks a range. Any int is stored as given, and negatives take ten
    /// bytes each under TwosComplement.
    /// </summary>
    [ProtoMember(19, IsRequired = true, Name=@"ItemType", DataFormat = DataFormat.TwosComplement)]
    public int ItemType {
      get {
        return _ItemType;
      }
      set {
        _ItemType = value;
      }
    }
    [ProtoMember(20, IsRequired = true, Name=@"MaxUse", DataFormat = DataFormat.TwosComplement)]
    public int MaxUse {
      get {
        return _MaxUse;
      }
      set {
        _MaxUse = value;
      }
    }
    [ProtoMember(21, IsRequired = true, Name=@"Prop", DataFormat = DataFormat.TwosComplement)]
    public int Prop {
      get {
        return _Prop;
      }
      set {
        _Prop = value;
      }
    }
    [ProtoMember(22, Name=@"Recycle", DataFormat = DataFormat.TwosComplement)]
    public List<int> Recycle {
      get {
        return _Recycle;
      }
    }
    [ProtoMember(23, Name=@"RecycleItem", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> RecycleItem {
      get {
        return _RecycleItem;
      }
    }
    [ProtoMember(24, IsRequired = true, Name=@"TalentExp", DataFormat = DataFormat.TwosComplement)]
    public int TalentExp {
      get {
        return _TalentExp;
      }
      set {
        _TalentExp = value;
      }
    }
    [ProtoMember(25, IsRequired = true, Name=@"CombineType", DataFormat = DataFormat.TwosComplement)]
    public int CombineType {
      get {
        return _CombineType;
      }
      set {
        _CombineType = value;
      }
    }
    [ProtoMember(26, IsRequired = true, Name=@"ItemPropLimit", DataFormat = DataFormat.Default)]
    public string ItemPropLimit {
      get {
        return _ItemPropLimit;
      }
      set {
        _ItemPropLimit = value;
      }
    }
    /// <summary>
    /// Returns the lazily created store that holds fields read from a stream whose tags match none
    /// of the 26 above, so they are written back out unchanged.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
