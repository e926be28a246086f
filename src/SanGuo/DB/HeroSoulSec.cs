/*
 * A protobuf-net message of eleven fields: an integer ID, three repeated lists of IDCount entries,
 * and seven required integer and string fields. The lists are readonly and created with the
 * object, so deserialization fills them in place and never leaves them null. Required integers are
 * written even when 0, and unknown fields survive in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroSoulSec")]
  [Serializable]
  public class HeroSoulSec : IExtensible {
    private int _ID;
    /// <summary>
    /// CostCoin, CostCoinRecycle and Growth are separate lists under tags 2, 3 and 4; each entry is
    /// its own nested message, and an empty list writes no bytes.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _CostCoin = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _CostCoinRecycle = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _Growth = new List<global::SanGuo.DB.IDCount>();
    private int _NeedSoulLv;
    private string _SoulIcon;
    private int _SoulLv;
    private string _SoulName;
    private int _SoulType;
    private int _Stone;
    private int _StoneRecycle;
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
    /// With no setter, callers replace contents by clearing and adding; merging another message
    /// into this instance appends its entries after the existing ones.
    /// </summary>
    [ProtoMember(2, Name=@"CostCoin", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> CostCoin {
      get {
        return _CostCoin;
      }
    }
    [ProtoMember(3, Name=@"CostCoinRecycle", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> CostCoinRecycle {
      get {
        return _CostCoinRecycle;
      }
    }
    [ProtoMember(4, Name=@"Growth", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Growth {
      get {
        return _Growth;
      }
    }
    /// <summary>
    /// NeedSoulLv and SoulLv are distinct fields 5 and 7; nothing in this class relates one to the
    /// other.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"NeedSoulLv", DataFormat = DataFormat.TwosComplement)]
    public int NeedSoulLv {
      get {
        return _NeedSoulLv;
      }
      set {
        _NeedSoulLv = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"SoulIcon", DataFormat = DataFormat.Default)]
    public string SoulIcon {
      get {
        return _SoulIcon;
      }
      set {
        _SoulIcon = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"SoulLv", DataFormat = DataFormat.TwosComplement)]
    public int SoulLv {
      get {
        return _SoulLv;
      }
      set {
        _SoulLv = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"SoulName", DataFormat = DataFormat.Default)]
    public string SoulName {
      get {
        return _SoulName;
      }
      set {
        _SoulName = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"SoulType", DataFormat = DataFormat.TwosComplement)]
    public int SoulType {
      get {
        return _SoulType;
      }
      set {
        _SoulType = value;
      }
    }
    /// <summary>
    /// Stone and StoneRecycle are plain required varints, so both are written even when 0, and a
    /// negative value takes ten bytes.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name=@"Stone", DataFormat = DataFormat.TwosComplement)]
    public int Stone {
      get {
        return _Stone;
      }
      set {
        _Stone = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"StoneRecycle", DataFormat = DataFormat.TwosComplement)]
    public int StoneRecycle {
      get {
        return _StoneRecycle;
      }
      set {
        _StoneRecycle = value;
      }
    }
    /// <summary>
    /// An explicit interface member used by protobuf-net; it allocates the extension store only
    /// when asked to create one.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
