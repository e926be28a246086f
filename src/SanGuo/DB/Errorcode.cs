/*
 * Protobuf-net contract mapping a required integer ID to a required string ErrorDes, with both
 * stored exactly as set.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Errorcode")]
  [Serializable]
  public class Errorcode : IExtensible {
    private int _ID;
    private string _ErrorDes;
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
    /// ErrorDes is written as a length-prefixed UTF-8 string at tag 2, so a text of 10 ASCII
    /// characters costs one key byte, one length byte and 10 bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"ErrorDes", DataFormat = DataFormat.Default)]
    public string ErrorDes {
      get {
        return _ErrorDes;
      }
      set {
        _ErrorDes = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
