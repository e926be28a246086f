/*
 * Protobuf-net contract keyed by a required DropboxID at tag 1. It carries a repeated list of
 * IDCount entries in Items that starts empty and is filled by appending.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Dropbox")]
  [Serializable]
  public class Dropbox : IExtensible {
    private int _DropboxID;
    private readonly List<global::SanGuo.DB.IDCount> _Items = new List<global::SanGuo.DB.IDCount>();
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"DropboxID", DataFormat = DataFormat.TwosComplement)]
    public int DropboxID {
      get {
        return _DropboxID;
      }
      set {
        _DropboxID = value;
      }
    }
    /// <summary>
    /// An empty Items list produces no bytes for tag 2, so an empty list and an absent one read
    /// back the same.
    /// </summary>
    [ProtoMember(2, Name=@"Items", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Items {
      get {
        return _Items;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
