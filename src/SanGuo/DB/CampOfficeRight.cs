/*
 * Protobuf-net contract for a record of eleven required fields: an integer ID, three strings
 * (Model, OfficeIcon, OfficeName) and seven integer counts such as ThroughNum and WarNum. Each
 * property is a plain field-backed get/set with no checks, so any value, including negative
 * numbers, is stored as given and validity rests with the callers. Tags 1 to 11 fix the wire
 * layout, and extensionObject carries fields unknown to this class across a read and rewrite.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampOfficeRight")]
  [Serializable]
  public class CampOfficeRight : IExtensible {
    private int _ID;
    private string _Model;
    private string _OfficeIcon;
    private string _OfficeName;
    private int _ThroughOnceMoreNum;
    private int _GrainCarColorNum;
    private int _GrainTransNum;
    private int _RobGrainNum;
    private int _RobMineNum;
    private int _ThroughNum;
    private int _WarNum;
    /// <summary>
    /// Stays null until GetExtensionObject is asked to create it, so a record with no unknown
    /// fields carries no extra buffer.
    /// </summary>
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
    /// Strings use the Default format, a length-prefixed UTF-8 value; being required, the string is
    /// written even when empty.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model {
      get {
        return _Model;
      }
      set {
        _Model = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"OfficeIcon", DataFormat = DataFormat.Default)]
    public string OfficeIcon {
      get {
        return _OfficeIcon;
      }
      set {
        _OfficeIcon = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"OfficeName", DataFormat = DataFormat.Default)]
    public string OfficeName {
      get {
        return _OfficeName;
      }
      set {
        _OfficeName = value;
      }
    }
    /// <summary>
    /// Integer tags 5 to 11 all use TwosComplement, so a value like 3 is one byte and a value of -1
    /// costs ten bytes on the wire.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"ThroughOnceMoreNum", DataFormat = DataFormat.TwosComplement)]
    public int ThroughOnceMoreNum {
      get {
        return _ThroughOnceMoreNum;
      }
      set {
        _ThroughOnceMoreNum = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"GrainCarColorNum", DataFormat = DataFormat.TwosComplement)]
    public int GrainCarColorNum {
      get {
        return _GrainCarColorNum;
      }
      set {
        _GrainCarColorNum = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"GrainTransNum", DataFormat = DataFormat.TwosComplement)]
    public int GrainTransNum {
      get {
        return _GrainTransNum;
      }
      set {
        _GrainTransNum = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"RobGrainNum", DataFormat = DataFormat.TwosComplement)]
    public int RobGrainNum {
      get {
        return _RobGrainNum;
      }
      set {
        _RobGrainNum = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"RobMineNum", DataFormat = DataFormat.TwosComplement)]
    public int RobMineNum {
      get {
        return _RobMineNum;
      }
      set {
        _RobMineNum = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"ThroughNum", DataFormat = DataFormat.TwosComplement)]
    public int ThroughNum {
      get {
        return _ThroughNum;
      }
      set {
        _ThroughNum = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"WarNum", DataFormat = DataFormat.TwosComplement)]
    public int WarNum {
      get {
        return _WarNum;
      }
      set {
        _WarNum = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
