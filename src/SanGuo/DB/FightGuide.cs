/*
 * Protobuf-net contract for a record with required integers ID and Click, a list of IDCount
 * entries in HeroIcon and a list of strings in Talk. Both lists are readonly, created empty and
 * setter-less, so reading fills them by appending and an empty list writes nothing.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"FightGuide")]
  [Serializable]
  public class FightGuide : IExtensible {
    private int _ID;
    private int _Click;
    private readonly List<global::SanGuo.DB.IDCount> _HeroIcon = new List<global::SanGuo.DB.IDCount>();
    private readonly List<string> _Talk = new List<string>();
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
    [ProtoMember(2, IsRequired = true, Name=@"Click", DataFormat = DataFormat.TwosComplement)]
    public int Click {
      get {
        return _Click;
      }
      set {
        _Click = value;
      }
    }
    [ProtoMember(3, Name=@"HeroIcon", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> HeroIcon {
      get {
        return _HeroIcon;
      }
    }
    /// <summary>
    /// Each string in Talk is written as its own tag 4 entry, keeping list order.
    /// </summary>
    [ProtoMember(4, Name=@"Talk", DataFormat = DataFormat.Default)]
    public List<string> Talk {
      get {
        return _Talk;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
