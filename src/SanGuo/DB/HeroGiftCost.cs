/*
 * A protobuf-net message combining four required integers with two repeated lists of IDCount
 * entries. The lists are get-only and pre-created, so deserialization adds entries to them. Fields
 * not declared here persist in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroGiftCost")]
  [Serializable]
  public class HeroGiftCost : IExtensible {
    private int _ID;
    private int _CostType;
    /// <summary>
    /// Each IDCount in Currency is written as its own length-delimited nested message under tag 3;
    /// an empty list contributes no bytes.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Currency = new List<global::SanGuo.DB.IDCount>();
    private int _NeedHeroLv;
    /// <summary>
    /// Because the list is readonly, callers change RecycleItem by adding or clearing items;
    /// merging a second message into the same instance appends its entries.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _RecycleItem = new List<global::SanGuo.DB.IDCount>();
    private int _SkillLv;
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
    [ProtoMember(2, IsRequired = true, Name=@"CostType", DataFormat = DataFormat.TwosComplement)]
    public int CostType {
      get {
        return _CostType;
      }
      set {
        _CostType = value;
      }
    }
    [ProtoMember(3, Name=@"Currency", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Currency {
      get {
        return _Currency;
      }
    }
    /// <summary>
    /// Required, so NeedHeroLv is always written, including when it is 0.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"NeedHeroLv", DataFormat = DataFormat.TwosComplement)]
    public int NeedHeroLv {
      get {
        return _NeedHeroLv;
      }
      set {
        _NeedHeroLv = value;
      }
    }
    [ProtoMember(5, Name=@"RecycleItem", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> RecycleItem {
      get {
        return _RecycleItem;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"SkillLv", DataFormat = DataFormat.TwosComplement)]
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
