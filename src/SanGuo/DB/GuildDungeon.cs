/*
 * Describes a GuildDungeon record for protobuf-net: required ID, LevelRequired and PowerLow
 * integers under tags 1 to 3, and a Spot list of integers under tag 4.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildDungeon")]
  [Serializable]
  public class GuildDungeon : IExtensible {
    private int _ID;
    private int _LevelRequired;
    private int _PowerLow;
    /// <summary>
    /// Spot is not marked packed, so each integer is written with its own tag-4 key. A list {5, 6}
    /// becomes 20 05 20 06, and an empty list writes nothing.
    /// </summary>
    private readonly List<int> _Spot = new List<int>();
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
    [ProtoMember(2, IsRequired = true, Name=@"LevelRequired", DataFormat = DataFormat.TwosComplement)]
    public int LevelRequired {
      get {
        return _LevelRequired;
      }
      set {
        _LevelRequired = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"PowerLow", DataFormat = DataFormat.TwosComplement)]
    public int PowerLow {
      get {
        return _PowerLow;
      }
      set {
        _PowerLow = value;
      }
    }
    [ProtoMember(4, Name=@"Spot", DataFormat = DataFormat.TwosComplement)]
    public List<int> Spot {
      get {
        return _Spot;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
