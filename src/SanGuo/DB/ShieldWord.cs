/*
 * Carries a required integer ID and a required string Words as one protobuf-net message. Fields
 * found during decoding that this class does not declare are stored through GetExtensionObject and
 * written back out on serialization.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"ShieldWord")]
  [Serializable]
  public class ShieldWord : IExtensible {
    private int _ID;
    /// <summary>
    /// Null until set, since the field has no initializer.
    /// </summary>
    private string _Words;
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
    [ProtoMember(2, IsRequired = true, Name=@"Words", DataFormat = DataFormat.Default)]
    public string Words {
      get {
        return _Words;
      }
      set {
        _Words = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
