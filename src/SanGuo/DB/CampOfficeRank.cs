/*
 * Protobuf-net contract pairing a required integer ID with a required integer Office; IsRequired
 * makes both be written even when they hold zero.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampOfficeRank")]
  [Serializable]
  public class CampOfficeRank : IExtensible {
    private int _ID;
    private int _Office;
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
    [ProtoMember(2, IsRequired = true, Name=@"Office", DataFormat = DataFormat.TwosComplement)]
    public int Office {
      get {
        return _Office;
      }
      set {
        _Office = value;
      }
    }
    /// <summary>
    /// Creates the buffer for unknown fields only when createIfMissing is true, storing it in
    /// extensionObject through the ref so later calls reuse it.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
