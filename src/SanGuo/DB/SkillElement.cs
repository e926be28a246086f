/*
 * Describes one row as a protobuf-net message with eleven required fields: six strings
 * (ActionEffect, BuffEffect, BuffIcon, BuffName, HittingEffect and SilkBagShow) and five ints (ID,
 * BigType, FlyOrder, FlySyle and SmallType). There are no lists, so every field is a simple
 * get/set pair that stores its value unchanged. Because every member is IsRequired, each one is
 * written on every serialization, even when an int is 0.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SkillElement")]
  [Serializable]
  public class SkillElement : IExtensible {
    private int _ID;
    private string _ActionEffect;
    /// <summary>
    /// BigType and SmallType are independent ints; nothing in this class relates their values.
    /// </summary>
    private int _BigType;
    private string _BuffEffect;
    private string _BuffIcon;
    private string _BuffName;
    /// <summary>
    /// FlyOrder has no uniqueness or ordering check here, so two rows may carry the same value.
    /// </summary>
    private int _FlyOrder;
    private int _FlySyle;
    private string _HittingEffect;
    /// <summary>
    /// Like the other strings, it is null until assigned, because no initializer sets it.
    /// </summary>
    private string _SilkBagShow;
    private int _SmallType;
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
    [ProtoMember(2, IsRequired = true, Name=@"ActionEffect", DataFormat = DataFormat.Default)]
    public string ActionEffect {
      get {
        return _ActionEffect;
      }
      set {
        _ActionEffect = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"BigType", DataFormat = DataFormat.TwosComplement)]
    public int BigType {
      get {
        return _BigType;
      }
      set {
        _BigType = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"BuffEffect", DataFormat = DataFormat.Default)]
    public string BuffEffect {
      get {
        return _BuffEffect;
      }
      set {
        _BuffEffect = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"BuffIcon", DataFormat = DataFormat.Default)]
    public string BuffIcon {
      get {
        return _BuffIcon;
      }
      set {
        _BuffIcon = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"BuffName", DataFormat = DataFormat.Default)]
    public string BuffName {
      get {
        return _BuffName;
      }
      set {
        _BuffName = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"FlyOrder", DataFormat = DataFormat.TwosComplement)]
    public int FlyOrder {
      get {
        return _FlyOrder;
      }
      set {
        _FlyOrder = value;
      }
    }
    /// <summary>
    /// Shares its spelling with SkillBase.FlySyle but sits at field 8 here, so the two contracts
    /// number it differently.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name=@"FlySyle", DataFormat = DataFormat.TwosComplement)]
    public int FlySyle {
      get {
        return _FlySyle;
      }
      set {
        _FlySyle = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"HittingEffect", DataFormat = DataFormat.Default)]
    public string HittingEffect {
      get {
        return _HittingEffect;
      }
      set {
        _HittingEffect = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"SilkBagShow", DataFormat = DataFormat.Default)]
    public string SilkBagShow {
      get {
        return _SilkBagShow;
      }
      set {
        _SilkBagShow = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"SmallType", DataFormat = DataFormat.TwosComplement)]
    public int SmallType {
      get {
        return _SmallType;
      }
      set {
        _SmallType = value;
      }
    }
    /// <summary>
    /// Supports keeping unknown fields for this message across a round trip.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
