/*
 * Plot role row as a protobuf-net message: an integer ID and the required strings Model and NameID
 * under tags 2 and 3.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PlotRole")]
  [Serializable]
  public class PlotRole : IExtensible {
    private int _ID;
    private string _Model;
    private string _NameID;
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
    [ProtoMember(2, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model {
      get {
        return _Model;
      }
      set {
        _Model = value;
      }
    }
    /// <summary>
    /// Each message numbers its own fields, so NameID is tag 3 here but tag 11 in Pay and tag 10 in
    /// Scene.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
    public string NameID {
      get {
        return _NameID;
      }
      set {
        _NameID = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
