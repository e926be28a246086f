/*
 * A protobuf-net message pairing two required integers with two required strings, serialized by
 * field number, with unknown fields kept through the explicit IExtensible hook.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroEvolutionColor")]
  [Serializable]
  public class HeroEvolutionColor : IExtensible {
    private int _ID;
    private string _Addition;
    private int _Color;
    private string _DesLangId;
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
    /// DataFormat.Default on a string writes a length prefix followed by the UTF-8 bytes, so
    /// Addition and DesLangId travel as text rather than varints.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Addition", DataFormat = DataFormat.Default)]
    public string Addition {
      get {
        return _Addition;
      }
      set {
        _Addition = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Color", DataFormat = DataFormat.TwosComplement)]
    public int Color {
      get {
        return _Color;
      }
      set {
        _Color = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"DesLangId", DataFormat = DataFormat.Default)]
    public string DesLangId {
      get {
        return _DesLangId;
      }
      set {
        _DesLangId = value;
      }
    }
    /// <summary>
    /// Called by protobuf-net; with createIfMissing false it returns the stored extension or null,
    /// and with true it allocates one on first use.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
