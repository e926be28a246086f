/*
 * Row of the CampMineProduction table as a protobuf-net message: an int ID, an Award list of
 * IDCount entries, and four required ints, DropRatio, MaxNum, MineType and PlayerLevel, under tags
 * 1 to 6. Reading sets the ints through their setters and appends award entries to the read-only
 * list.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampMineProduction")]
  [Serializable]
  public class CampMineProduction : IExtensible {
    private int _ID;
    /// <summary>
    /// Created with the row and without a setter, so it is never null; an empty Award writes
    /// nothing and reads back empty.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Award = new List<global::SanGuo.DB.IDCount>();
    private int _DropRatio;
    private int _MaxNum;
    private int _MineType;
    private int _PlayerLevel;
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
    [ProtoMember(2, Name=@"Award", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Award {
      get {
        return _Award;
      }
    }
    /// <summary>
    /// Required ints are written even at 0, so a zero DropRatio is on the wire; the value is stored
    /// as given, with no range check.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"DropRatio", DataFormat = DataFormat.TwosComplement)]
    public int DropRatio {
      get {
        return _DropRatio;
      }
      set {
        _DropRatio = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"MaxNum", DataFormat = DataFormat.TwosComplement)]
    public int MaxNum {
      get {
        return _MaxNum;
      }
      set {
        _MaxNum = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"MineType", DataFormat = DataFormat.TwosComplement)]
    public int MineType {
      get {
        return _MineType;
      }
      set {
        _MineType = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"PlayerLevel", DataFormat = DataFormat.TwosComplement)]
    public int PlayerLevel {
      get {
        return _PlayerLevel;
      }
      set {
        _PlayerLevel = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
