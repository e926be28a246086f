/*
 * Describes a GuildDungeonBoss record for protobuf-net: a required ID, a ChallengeAwardShow list
 * of IDCount entries under tag 2, and required FightDes and Name strings under tags 3 and 4.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildDungeonBoss")]
  [Serializable]
  public class GuildDungeonBoss : IExtensible {
    private int _ID;
    /// <summary>
    /// The list is created with the object and has no setter, so ChallengeAwardShow is never null.
    /// An instance reused for a second deserialization keeps its old entries and gains the new
    /// ones.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _ChallengeAwardShow = new List<global::SanGuo.DB.IDCount>();
    private string _FightDes;
    private string _Name;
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
    [ProtoMember(2, Name=@"ChallengeAwardShow", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ChallengeAwardShow {
      get {
        return _ChallengeAwardShow;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"FightDes", DataFormat = DataFormat.Default)]
    public string FightDes {
      get {
        return _FightDes;
      }
      set {
        _FightDes = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name {
      get {
        return _Name;
      }
      set {
        _Name = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
