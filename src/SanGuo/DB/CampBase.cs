using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampBase")]
  [Serializable]
  public class CampBase : IExtensible {
    private int _ID;
    private string _Value;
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
    [ProtoMember(2, IsRequired = true, Name=@"Value", DataFormat = DataFormat.Default)]
    public string Value {
      get {
        return _Value;
      }
      set {
        _Value = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Camp breakthrough settings (CampThroughProxy.InitData): the first and last stage id and the
    /// highest price of one more try; they sit before the reset count (35) and reset prices (36).
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys {
      
      [ProtoEnum(Name=@"campAboutCamerThroughStart", Value=32)]
      campAboutCamerThroughStart = 32,
      
      [ProtoEnum(Name=@"campAboutCamerThroughEnd", Value=33)]
      campAboutCamerThroughEnd = 33,
      
      [ProtoEnum(Name=@"campAboutCampThroughMaxOneMoreBuyCOst", Value=34)]
      campAboutCampThroughMaxOneMoreBuyCOst = 34
    }
  }
}
