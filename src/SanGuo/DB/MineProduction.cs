/*
 * Mine row carried as a protobuf-net message: an ID, three lists of IDCount entries and eight
 * scalar settings, each bound to a fixed tag from 1 to 11. Tags follow the property names in
 * alphabetical order after ID. A new field therefore takes an unused number, and existing fields
 * are never renumbered, because stored data find each field by its number. The type only stores
 * values and does not check ranges or relate one field to another.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"MineProduction")]
  [Serializable]
  public class MineProduction : IExtensible {
    private int _ID;
    /// <summary>
    /// The IDCount lists are readonly and start empty, so callers never see null, and a field
    /// missing from the input leaves its list with zero entries.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _AwardCoin = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _AwardItem = new List<global::SanGuo.DB.IDCount>();
    private int _DropRatio;
    private int _Level;
    private int _MaxTime;
    private int _MineType;
    private int _RequiredLv;
    private string _ShowIcon;
    private readonly List<global::SanGuo.DB.IDCount> _UpgradeCost = new List<global::SanGuo.DB.IDCount>();
    private int _UpgradeTime;
    private IExtension extensionObject;

    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it holds the default, so an ID of 0
    /// still appears on the wire.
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
    /// DataFormat.Default writes each IDCount as a nested, length-prefixed message, one entry per
    /// list element.
    /// </summary>
    [ProtoMember(2, Name=@"AwardCoin", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> AwardCoin {
      get {
        return _AwardCoin;
      }
    }
    [ProtoMember(3, Name=@"AwardItem", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> AwardItem {
      get {
        return _AwardItem;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"DropRatio", DataFormat = DataFormat.TwosComplement)]
    public int DropRatio {
      get {
        return _DropRatio;
      }
      set {
        _DropRatio = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level {
      get {
        return _Level;
      }
      set {
        _Level = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"MaxTime", DataFormat = DataFormat.TwosComplement)]
    public int MaxTime {
      get {
        return _MaxTime;
      }
      set {
        _MaxTime = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"MineType", DataFormat = DataFormat.TwosComplement)]
    public int MineType {
      get {
        return _MineType;
      }
      set {
        _MineType = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"RequiredLv", DataFormat = DataFormat.TwosComplement)]
    public int RequiredLv {
      get {
        return _RequiredLv;
      }
      set {
        _RequiredLv = value;
      }
    }
    /// <summary>
    /// ShowIcon is the only string field in this record, and protobuf-net writes it as
    /// length-prefixed UTF-8.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name=@"ShowIcon", DataFormat = DataFormat.Default)]
    public string ShowIcon {
      get {
        return _ShowIcon;
      }
      set {
        _ShowIcon = value;
      }
    }
    [ProtoMember(10, Name=@"UpgradeCost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> UpgradeCost {
      get {
        return _UpgradeCost;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"UpgradeTime", DataFormat = DataFormat.TwosComplement)]
    public int UpgradeTime {
      get {
        return _UpgradeTime;
      }
      set {
        _UpgradeTime = value;
      }
    }
    /// <summary>
    /// Tags this class does not declare are kept in extensionObject while reading, so they survive
    /// a read-then-write round trip; the store is created only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
