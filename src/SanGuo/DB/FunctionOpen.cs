using ProtoBuf;
using System;

namespace SanGuo.DB {
  /// <summary>
  /// One row of the function-unlock table, read by protobuf-net; the numbers in each ProtoMember
  /// are wire tags, so changing or reusing one breaks reading of data already written.
  /// </summary>
  [ProtoContract(Name=@"FunctionOpen")]
  [Serializable]
  public class FunctionOpen : IExtensible {
    private int _ID;
    private int _OpenLevel;
    private string _Key;
    private string _Name;
    private string _NpcKey;
    private IExtension extensionObject;

    /// <summary>
    /// IsRequired makes protobuf-net always write this field, even when it holds zero, and a
    /// missing field on read is an error.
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
    [ProtoMember(2, IsRequired = true, Name=@"OpenLevel", DataFormat = DataFormat.TwosComplement)]
    public int OpenLevel {
      get {
        return _OpenLevel;
      }
      set {
        _OpenLevel = value;
      }
    }
    /// <summary>
    /// Strings marked IsRequired must not be null when serializing, or protobuf-net fails on write.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key {
      get {
        return _Key;
      }
      set {
        _Key = value;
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
    [ProtoMember(5, IsRequired = true, Name=@"NpcKey", DataFormat = DataFormat.Default)]
    public string NpcKey {
      get {
        return _NpcKey;
      }
      set {
        _NpcKey = value;
      }
    }
    /// <summary>
    /// Keeps fields with unknown tags from newer data so they survive a read and rewrite instead of
    /// being dropped; the backing object is only created when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// The enum is serialized by its numeric Value, so renumbering a member changes what old data
    /// decodes to; values here run 1 to 24 with no zero member.
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys {
      
      /// <summary>
      /// New keys must take a fresh number after 24 rather than reuse one already in use.
      /// </summary>
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_FIGHT", Value=1)]
      FUNCTIONOPEN_PROCEDURE_NEED_FIGHT = 1,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_POSTMAN", Value=2)]
      FUNCTIONOPEN_PROCEDURE_NEED_POSTMAN = 2,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_RECRUIT", Value=3)]
      FUNCTIONOPEN_PROCEDURE_NEED_RECRUIT = 3,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_SHOP", Value=4)]
      FUNCTIONOPEN_PROCEDURE_NEED_SHOP = 4,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_TRIAL", Value=5)]
      FUNCTIONOPEN_PROCEDURE_NEED_TRIAL = 5,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_ARENA", Value=6)]
      FUNCTIONOPEN_PROCEDURE_NEED_ARENA = 6,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_ARMYGROUP", Value=7)]
      FUNCTIONOPEN_PROCEDURE_NEED_ARMYGROUP = 7,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_TEAM", Value=8)]
      FUNCTIONOPEN_PROCEDURE_NEED_TEAM = 8,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_RANK", Value=9)]
      FUNCTIONOPEN_PROCEDURE_NEED_RANK = 9,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_BATTLE", Value=10)]
      FUNCTIONOPEN_PROCEDURE_NEED_BATTLE = 10,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_PEAKARENA", Value=11)]
      FUNCTIONOPEN_PROCEDURE_NEED_PEAKARENA = 11,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_SPECIALSHOP", Value=12)]
      FUNCTIONOPEN_PROCEDURE_NEED_SPECIALSHOP = 12,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_TOWER", Value=13)]
      FUNCTIONOPEN_PROCEDURE_NEED_TOWER = 13,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_SNOWMAN", Value=14)]
      FUNCTIONOPEN_PROCEDURE_NEED_SNOWMAN = 14,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_ARTIFACT", Value=15)]
      FUNCTIONOPEN_PROCEDURE_NEED_ARTIFACT = 15,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_CRUSADE", Value=16)]
      FUNCTIONOPEN_PROCEDURE_NEED_CRUSADE = 16,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_MOUNT", Value=17)]
      FUNCTIONOPEN_PROCEDURE_NEED_MOUNT = 17,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_REFININGANDCHEMICALS", Value=18)]
      FUNCTIONOPEN_PROCEDURE_NEED_REFININGANDCHEMICALS = 18,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_HERO", Value=19)]
      FUNCTIONOPEN_PROCEDURE_NEED_HERO = 19,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_ACTIVEREWARD", Value=20)]
      FUNCTIONOPEN_PROCEDURE_NEED_ACTIVEREWARD = 20,
      
      [ProtoEnum(Name=@"FUNCTIONOPEN_PROCEDURE_NEED_TEAMCHALLENGE", Value=21)]
      FUNCTIONOPEN_PROCEDURE_NEED_TEAMCHALLENGE = 21,
      
      /// <summary>
      /// The module gates of PromotionsWndComponent's jumps, each the row the city building of the
      /// same module opens (MajorCityClick: battle opens the activity list, crusade the material
      /// activities, team the camp, arena the arena; ModuleJumpManager reads rows 10 and 16 by number).
      /// </summary>
      [ProtoEnum(Name=@"MODULE_ACTIVITY", Value=10)]
      MODULE_ACTIVITY = FUNCTIONOPEN_PROCEDURE_NEED_BATTLE,
      
      [ProtoEnum(Name=@"MODULE_ACTIVITYMATERIAL", Value=16)]
      MODULE_ACTIVITYMATERIAL = FUNCTIONOPEN_PROCEDURE_NEED_CRUSADE,
      
      [ProtoEnum(Name=@"MODULE_ARENA", Value=6)]
      MODULE_ARENA = FUNCTIONOPEN_PROCEDURE_NEED_ARENA,
      
      [ProtoEnum(Name=@"MODULE_CAMP", Value=8)]
      MODULE_CAMP = FUNCTIONOPEN_PROCEDURE_NEED_TEAM,
      
      /// <summary>
      /// The functions that open the side shops of the legion shop window
      /// (HRSceneShopLegionWndComponent.SetFunctionOpenEnumKeys): arena, legion, national (camp) war and
      /// furnace (the recycling that refiningAndChemicals opens) are the rows above.
      /// </summary>
      [ProtoEnum(Name=@"TYPE_11", Value=6)]
      TYPE_11 = FUNCTIONOPEN_PROCEDURE_NEED_ARENA,
      
      [ProtoEnum(Name=@"TYPE_10", Value=7)]
      TYPE_10 = FUNCTIONOPEN_PROCEDURE_NEED_ARMYGROUP,
      
      [ProtoEnum(Name=@"TYPE_14", Value=8)]
      TYPE_14 = FUNCTIONOPEN_PROCEDURE_NEED_TEAM,
      
      [ProtoEnum(Name=@"TYPE_T2", Value=18)]
      TYPE_T2 = FUNCTIONOPEN_PROCEDURE_NEED_REFININGANDCHEMICALS,
      
      /// <summary>
      /// Teammate system, merit rewards and strengthening have no row above: each has its own row
      /// after 21.
      /// </summary>
      [ProtoEnum(Name=@"TYPE_9", Value=22)]
      TYPE_9 = 22,
      
      [ProtoEnum(Name=@"TYPE_12", Value=23)]
      TYPE_12 = 23,
      
      [ProtoEnum(Name=@"TYPE_1", Value=24)]
      TYPE_1 = 24
    }
  }
}
