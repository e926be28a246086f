/*
 * Wraps a lone required ID under tag 1 for protobuf-net. Its extension object is created only when
 * a read meets a tag this class does not declare.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildChapterFight")]
  [Serializable]
  public class GuildChapterFight : IExtensible {
    private int _ID;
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
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
