/*
 * Maps a required ID to an OpenLv and a ShopID as a three-field protobuf-net message, all encoded
 * as varints. Every member is required, so each one is serialized even when it holds 0.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Shopturn")]
  [Serializable]
  public class Shopturn : IExtensible {
    private int _ID;
    private int _OpenLv;
    /// <summary>
    /// Stored as given. No check in this class ties it to a ShopReset or Shopitem row with the same
    /// ShopID.
    /// </summary>
    private int _ShopID;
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
    [ProtoMember(2, IsRequired = true, Name=@"OpenLv", DataFormat = DataFormat.TwosComplement)]
    public int OpenLv {
      get {
        return _OpenLv;
      }
      set {
        _OpenLv = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
    public int ShopID {
      get {
        return _ShopID;
      }
      set {
        _ShopID = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
