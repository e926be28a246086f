/*
 * Holds a GuildQualifiction record for protobuf-net: a required ID under tag 1 and a required
 * PlayerLv integer under tag 2, both varints. The class does not compare PlayerLv against
 * anything.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildQualifiction")]
  [Serializable]
  public class GuildQualifiction : IExtensible {
    private int _ID;
    private int _PlayerLv;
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
    [ProtoMember(2, IsRequired = true, Name=@"PlayerLv", DataFormat = DataFormat.TwosComplement)]
    public int PlayerLv {
      get {
        return _PlayerLv;
      }
      set {
        _PlayerLv = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
