/*
 * A table row with an ID and a list of IDCount privilege entries. protobuf-net maps each member by
 * its tag. It keeps fields it does not recognize in the extension object, so a deserialize and
 * serialize round trip does not drop them.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"VipCount")]
  [Serializable]
  public class VipCount : IExtensible {
    private int _ID;
    private readonly List<global::SanGuo.DB.IDCount> _Privilege = new List<global::SanGuo.DB.IDCount>();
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
    [ProtoMember(2, Name=@"Privilege", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Privilege {
      get {
        return _Privilege;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
