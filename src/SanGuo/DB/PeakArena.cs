/*
 * Peak arena row as a protobuf-net message: an ID, the integers Divisiontype and Formattype, the
 * string Name1 and the integer UpgradeNum, tagged 1 to 5 and all marked required.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PeakArena")]
  [Serializable]
  public class PeakArena : IExtensible {
    private int _ID;
    private int _Divisiontype;
    private int _Formattype;
    private string _Name1;
    private int _UpgradeNum;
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
    [ProtoMember(2, IsRequired = true, Name=@"Divisiontype", DataFormat = DataFormat.TwosComplement)]
    public int Divisiontype {
      get {
        return _Divisiontype;
      }
      set {
        _Divisiontype = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Formattype", DataFormat = DataFormat.TwosComplement)]
    public int Formattype {
      get {
        return _Formattype;
      }
      set {
        _Formattype = value;
      }
    }
    /// <summary>
    /// Name1 is written as length-prefixed UTF-8. Its tag 4 must stay fixed, because stored data
    /// locate the field by number, not by name.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Name1", DataFormat = DataFormat.Default)]
    public string Name1 {
      get {
        return _Name1;
      }
      set {
        _Name1 = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"UpgradeNum", DataFormat = DataFormat.TwosComplement)]
    public int UpgradeNum {
      get {
        return _UpgradeNum;
      }
      set {
        _UpgradeNum = value;
      }
    }
    /// <summary>
    /// Extra tags found while reading are kept in extensionObject, which is created lazily, so they
    /// pass through untouched when the record is written again.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
