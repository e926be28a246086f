/*
 * Pairs a required ID with a required Cost as varint fields 1 and 2 of a protobuf-net message.
 * Cost has no range check, so a negative value is kept and takes ten bytes when written.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SignPay")]
  [Serializable]
  public class SignPay : IExtensible {
    private int _ID;
    private int _Cost;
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
    [ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = DataFormat.TwosComplement)]
    public int Cost {
      get {
        return _Cost;
      }
      set {
        _Cost = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
