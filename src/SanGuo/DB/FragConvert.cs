/*
 * Pairs an ID with a Convert integer as a two-field protobuf-net message. Both are varints under
 * tags 1 and 2 and are written even when zero, and unknown tags are kept in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"FragConvert")]
  [Serializable]
  public class FragConvert : IExtensible {
    private int _ID;
    private int _Convert;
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
    [ProtoMember(2, IsRequired = true, Name=@"Convert", DataFormat = DataFormat.TwosComplement)]
    public int Convert {
      get {
        return _Convert;
      }
      set {
        _Convert = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
