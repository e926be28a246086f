/*
 * A table row that ties an ID to a BossId and a BossLevel, plus an IDCount list, ServerReward. The
 * three ints are always written, and the list only when it has entries. Fields protobuf-net does
 * not recognize go into the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"WorldBossLevelRewardShow")]
  [Serializable]
  public class WorldBossLevelRewardShow : IExtensible {
    private int _ID;
    private int _BossId;
    private int _BossLevel;
    private readonly List<global::SanGuo.DB.IDCount> _ServerReward = new List<global::SanGuo.DB.IDCount>();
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
    [ProtoMember(2, IsRequired = true, Name=@"BossId", DataFormat = DataFormat.TwosComplement)]
    public int BossId {
      get {
        return _BossId;
      }
      set {
        _BossId = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"BossLevel", DataFormat = DataFormat.TwosComplement)]
    public int BossLevel {
      get {
        return _BossLevel;
      }
      set {
        _BossLevel = value;
      }
    }
    /// <summary>
    /// Each IDCount is written as a nested, length-prefixed message under tag 4. On deserialize the
    /// getter-only list is filled in place.
    /// </summary>
    [ProtoMember(4, Name=@"ServerReward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ServerReward {
      get {
        return _ServerReward;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
