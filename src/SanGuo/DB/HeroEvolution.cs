/*
 * A protobuf-net message of four required integer fields numbered 1 to 4. Serialization goes
 * through these attributes, and fields the class does not declare are kept in a lazily created
 * extension object so they survive a read-write round trip.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroEvolution")]
  [Serializable]
  public class HeroEvolution : IExtensible {
    private int _ID;
    private int _EvolutionLv;
    private int _NextID;
    private int _RequiredFateLv;
    private IExtension extensionObject;

    /// <summary>
    /// TwosComplement is plain varint encoding: small non-negative values take one or two bytes,
    /// but any negative value takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID {
      get {
        return _ID;
      }
      set {
        _ID = value;
      }
    }
    [ProtoMember(2, IsRequired = true, Name=@"EvolutionLv", DataFormat = DataFormat.TwosComplement)]
    public int EvolutionLv {
      get {
        return _EvolutionLv;
      }
      set {
        _EvolutionLv = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"NextID", DataFormat = DataFormat.TwosComplement)]
    public int NextID {
      get {
        return _NextID;
      }
      set {
        _NextID = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"RequiredFateLv", DataFormat = DataFormat.TwosComplement)]
    public int RequiredFateLv {
      get {
        return _RequiredFateLv;
      }
      set {
        _RequiredFateLv = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
