/*
 * Describes a GuildBattleCity record for protobuf-net that mixes required scalars with two
 * repeated IDCount lists, ConquerAward under tag 5 and SpotScore under tag 7. Tags are numbered in
 * declaration order, so the required Shop scalar sits between the two lists. The properties only
 * store values, and the list properties have no setter.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildBattleCity")]
  [Serializable]
  public class GuildBattleCity : IExtensible {
    private int _ID;
    private int _CityID;
    private string _CityNameLangId;
    private int _CityType;
    /// <summary>
    /// Each IDCount in ConquerAward is written as its own length-delimited tag-5 field. With three
    /// entries the tag appears three times, and reading them back appends three items to this list.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _ConquerAward = new List<global::SanGuo.DB.IDCount>();
    private int _Shop;
    private readonly List<global::SanGuo.DB.IDCount> _SpotScore = new List<global::SanGuo.DB.IDCount>();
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
    [ProtoMember(2, IsRequired = true, Name=@"CityID", DataFormat = DataFormat.TwosComplement)]
    public int CityID {
      get {
        return _CityID;
      }
      set {
        _CityID = value;
      }
    }
    /// <summary>
    /// ID and CityID are separate required fields under tags 1 and 2, and nothing in this class
    /// ties one to the other.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"CityNameLangId", DataFormat = DataFormat.Default)]
    public string CityNameLangId {
      get {
        return _CityNameLangId;
      }
      set {
        _CityNameLangId = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"CityType", DataFormat = DataFormat.TwosComplement)]
    public int CityType {
      get {
        return _CityType;
      }
      set {
        _CityType = value;
      }
    }
    [ProtoMember(5, Name=@"ConquerAward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ConquerAward {
      get {
        return _ConquerAward;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"Shop", DataFormat = DataFormat.TwosComplement)]
    public int Shop {
      get {
        return _Shop;
      }
      set {
        _Shop = value;
      }
    }
    [ProtoMember(7, Name=@"SpotScore", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> SpotScore {
      get {
        return _SpotScore;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
