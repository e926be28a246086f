/*
 * Holds one record for protobuf-net with five required integers (ID, BreakLv, TalentExp, TalentLv,
 * TalentType) and two lists of IDCount entries (RecycleItem, TalentProp). Tags follow declaration
 * order from 1 to 7, so the lists sit at tags 3 and 6 between the scalars. Scalars are always
 * written; the lists are written element by element and omitted when empty.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Talent")]
  [Serializable]
  public class Talent : IExtensible {
    private int _ID;
    private int _BreakLv;
    /// <summary>
    /// This readonly list is created with the object; the serializer appends decoded IDCount
    /// entries to it rather than assigning a new list.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _RecycleItem = new List<global::SanGuo.DB.IDCount>();
    private int _TalentExp;
    private int _TalentLv;
    private readonly List<global::SanGuo.DB.IDCount> _TalentProp = new List<global::SanGuo.DB.IDCount>();
    private int _TalentType;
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
    [ProtoMember(2, IsRequired = true, Name=@"BreakLv", DataFormat = DataFormat.TwosComplement)]
    public int BreakLv {
      get {
        return _BreakLv;
      }
      set {
        _BreakLv = value;
      }
    }
    [ProtoMember(3, Name=@"RecycleItem", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> RecycleItem {
      get {
        return _RecycleItem;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"TalentExp", DataFormat = DataFormat.TwosComplement)]
    public int TalentExp {
      get {
        return _TalentExp;
      }
      set {
        _TalentExp = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"TalentLv", DataFormat = DataFormat.TwosComplement)]
    public int TalentLv {
      get {
        return _TalentLv;
      }
      set {
        _TalentLv = value;
      }
    }
    [ProtoMember(6, Name=@"TalentProp", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> TalentProp {
      get {
        return _TalentProp;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"TalentType", DataFormat = DataFormat.TwosComplement)]
    public int TalentType {
      get {
        return _TalentType;
      }
      set {
        _TalentType = value;
      }
    }
    /// <summary>
    /// Passing the field by ref lets the helper create and store the extension object in place the
    /// first time it is needed.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
