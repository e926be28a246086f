/*
 * A protobuf-net message of three required integers, ID, HeroID and SkinHeroID, numbered 1 to 3,
 * with unknown fields retained in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroSkin")]
  [Serializable]
  public class HeroSkin : IExtensible {
    private int _ID;
    private int _HeroID;
    private int _SkinHeroID;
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
    /// HeroID and SkinHeroID are plain integers; this class does not check that they refer to
    /// existing records or differ from each other.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"HeroID", DataFormat = DataFormat.TwosComplement)]
    public int HeroID {
      get {
        return _HeroID;
      }
      set {
        _HeroID = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"SkinHeroID", DataFormat = DataFormat.TwosComplement)]
    public int SkinHeroID {
      get {
        return _SkinHeroID;
      }
      set {
        _SkinHeroID = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
