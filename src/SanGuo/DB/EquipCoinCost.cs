/*
 * Protobuf-net contract pairing a required integer ID with a required string Parameters, plus an
 * extension buffer for undeclared fields.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"EquipCoinCost")]
  [Serializable]
  public class EquipCoinCost : IExtensible {
    private int _ID;
    private string _Parameters;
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
    /// Parameters is kept as one opaque string; this class does no splitting or parsing of its
    /// contents.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Parameters", DataFormat = DataFormat.Default)]
    public string Parameters {
      get {
        return _Parameters;
      }
      set {
        _Parameters = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
