/*
 * Holds a record of eleven tagged values for protobuf-net: eight required scalars (five integers
 * and three strings) and three lists, one of integers and two of IDCount entries. Tags run from 1
 * to 11 in declaration order, so the lists sit at 4, 6 and 7 between the scalars. Scalars are
 * written on every serialization; lists only for the elements they hold.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Task")]
  [Serializable]
  public class Task : IExtensible {
    private int _ID;
    private int _JumpUI;
    private string _JumpUIValue;
    /// <summary>
    /// Parameters is a repeated integer field and is not packed, so each value carries its own tag,
    /// and reading adds to this list.
    /// </summary>
    private readonly List<int> _Parameters = new List<int>();
    private int _RankID;
    /// <summary>
    /// RewardItem and RewardNum are both lists of IDCount and are serialized independently; nothing
    /// here ties their lengths or positions together.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _RewardItem = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _RewardNum = new List<global::SanGuo.DB.IDCount>();
    private string _TaskIcon;
    private string _TaskName;
    private int _TypeID;
    private int _Weightnum;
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
    /// JumpUI (integer, tag 2) and JumpUIValue (string, tag 3) are separate fields, and this code
    /// applies no rule linking them.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"JumpUI", DataFormat = DataFormat.TwosComplement)]
    public int JumpUI {
      get {
        return _JumpUI;
      }
      set {
        _JumpUI = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"JumpUIValue", DataFormat = DataFormat.Default)]
    public string JumpUIValue {
      get {
        return _JumpUIValue;
      }
      set {
        _JumpUIValue = value;
      }
    }
    [ProtoMember(4, Name=@"Parameters", DataFormat = DataFormat.TwosComplement)]
    public List<int> Parameters {
      get {
        return _Parameters;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"RankID", DataFormat = DataFormat.TwosComplement)]
    public int RankID {
      get {
        return _RankID;
      }
      set {
        _RankID = value;
      }
    }
    [ProtoMember(6, Name=@"RewardItem", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> RewardItem {
      get {
        return _RewardItem;
      }
    }
    [ProtoMember(7, Name=@"RewardNum", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> RewardNum {
      get {
        return _RewardNum;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"TaskIcon", DataFormat = DataFormat.Default)]
    public string TaskIcon {
      get {
        return _TaskIcon;
      }
      set {
        _TaskIcon = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"TaskName", DataFormat = DataFormat.Default)]
    public string TaskName {
      get {
        return _TaskName;
      }
      set {
        _TaskName = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"TypeID", DataFormat = DataFormat.TwosComplement)]
    public int TypeID {
      get {
        return _TypeID;
      }
      set {
        _TypeID = value;
      }
    }
    /// <summary>
    /// Tag 11 is the highest in use, so another field needs a fresh number; reusing a tag makes
    /// existing data decode into the wrong field.
    /// </summary>
    [ProtoMember(11, IsRequired = true, Name=@"Weightnum", DataFormat = DataFormat.TwosComplement)]
    public int Weightnum {
      get {
        return _Weightnum;
      }
      set {
        _Weightnum = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
