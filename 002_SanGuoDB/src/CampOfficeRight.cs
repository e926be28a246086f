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
    [ProtoMember(5, IsRequired = true, Name=@"ThroughOnceMoreNum", DataFormat = DataFormat.TwosComplement)]
    public int ThroughOnceMoreNum {
      get {
        return _ThroughOnceMoreNum;
      }
      set {
        _ThroughOnceMoreNum = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
