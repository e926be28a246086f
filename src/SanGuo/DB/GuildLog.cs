/*
 * Holds a GuildLog record for protobuf-net, with a required ID under tag 1 and a required Language
 * string under tag 2. Language is stored exactly as given, and no lookup or formatting happens
 * here.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildLog")]
  [Serializable]
  public class GuildLog : IExtensible {
    private int _ID;
    private string _Language;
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
    [ProtoMember(2, IsRequired = true, Name=@"Language", DataFormat = DataFormat.Default)]
    public string Language {
      get {
        return _Language;
      }
      set {
        _Language = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
