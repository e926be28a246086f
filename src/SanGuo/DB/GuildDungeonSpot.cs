/*
 * Describes a GuildDungeonSpot record for protobuf-net with seven tags: required integers and
 * strings, plus an AwardReview list of IDCount entries under tag 2. The properties only store
 * values, so any relation between Power, StarCondition and the other fields is left to the code
 * that reads them.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildDungeonSpot")]
  [Serializable]
  public class GuildDungeonSpot : IExtensible {
    private int _ID;
    /// <summary>
    /// AwardReview is repeated and has no required flag, so it writes no bytes when empty. The
    /// required scalars, by contrast, are written even at 0 or as empty strings.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _AwardReview = new List<global::SanGuo.DB.IDCount>();
    private int _Power;
    private string _SpotDes;
    private int _SpotId;
    private string _SpotName;
    private int _StarCondition;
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
    [ProtoMember(2, Name=@"AwardReview", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> AwardReview {
      get {
        return _AwardReview;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Power", DataFormat = DataFormat.TwosComplement)]
    public int Power {
      get {
        return _Power;
      }
      set {
        _Power = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"SpotDes", DataFormat = DataFormat.Default)]
    public string SpotDes {
      get {
        return _SpotDes;
      }
      set {
        _SpotDes = value;
      }
    }
    /// <summary>
    /// SpotId is a separate tag from ID (5 versus 1), and both are required, so both are always
    /// written.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"SpotId", DataFormat = DataFormat.TwosComplement)]
    public int SpotId {
      get {
        return _SpotId;
      }
      set {
        _SpotId = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"SpotName", DataFormat = DataFormat.Default)]
    public string SpotName {
      get {
        return _SpotName;
      }
      set {
        _SpotName = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"StarCondition", DataFormat = DataFormat.TwosComplement)]
    public int StarCondition {
      get {
        return _StarCondition;
      }
      set {
        _StarCondition = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
