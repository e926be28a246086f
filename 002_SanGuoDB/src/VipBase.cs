using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"VipBase")]
  [Serializable]
  public class VipBase : IExtensible {
    private int _ID;
    private int _Reveal;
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
    [ProtoMember(2, IsRequired = true, Name=@"Reveal", DataFormat = DataFormat.TwosComplement)]
    public int Reveal {
      get {
        return _Reveal;
      }
      set {
        _Reveal = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Value", DataFormat = DataFormat.Default)]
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
  }
}
