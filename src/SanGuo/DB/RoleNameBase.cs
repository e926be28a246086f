/*
 * Pairs a required integer ID with a required string Value as a protobuf-net message, the same
 * two-field layout as PeakArenaBase under a different message name.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"RoleNameBase")]
  [Serializable]
  public class RoleNameBase : IExtensible {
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
    /// <summary>
    /// Value is written as length-prefixed UTF-8, so a four-character ASCII value takes six bytes
    /// with its tag and length.
    /// </summary>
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
  }
}
