/*
 * Two-field protobuf-net message that pairs an integer ID (tag 1) with an integer CoinCost (tag
 * 2); both are written even when zero.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PeakArenaAddTimesCost")]
  [Serializable]
  public class PeakArenaAddTimesCost : IExtensible {
    private int _ID;
    private int _CoinCost;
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
    [ProtoMember(2, IsRequired = true, Name=@"CoinCost", DataFormat = DataFormat.TwosComplement)]
    public int CoinCost {
      get {
        return _CoinCost;
      }
      set {
        _CoinCost = value;
      }
    }
    /// <summary>
    /// Unrecognised tags from the input are kept in extensionObject, which is allocated only when
    /// createIfMissing asks for it.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
