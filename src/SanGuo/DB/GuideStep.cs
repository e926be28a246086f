/*
 * Describes one guide step row for protobuf-net and, in EnumKeys, the step ids the rest of the
 * program refers to by name. Each row carries a required id, key, Force, OpenLV and description
 * plus a repeated SubStep list of int ids; unknown fields land in the extension object. EnumKeys
 * holds three runs of numbers: steps 101101 to 101141, alias names that reuse exactly those values
 * in the same order, and a further run 101142 to 101171 of names with numbers of their own.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuideStep")]
  [Serializable]
  public class GuideStep : IExtensible {
    private int _ID;
    /// <summary>
    /// Key is a free string, not an EnumKeys member; nothing in this class ties the two together.
    /// </summary>
    private string _Key;
    private readonly List<int> _SubStep = new List<int>();
    private int _Force;
    private int _OpenLV;
    private string _Des;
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
    [ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
    public string Key {
      get {
        return _Key;
      }
      set {
        _Key = value;
      }
    }
    /// <summary>
    /// SubStep keeps the order the ids were read in; as a setterless list it is filled in place and
    /// is empty, never null, when the row has none.
    /// </summary>
    [ProtoMember(3, Name=@"SubStep", DataFormat = DataFormat.TwosComplement)]
    public List<int> SubStep {
      get {
        return _SubStep;
      }
    }
    /// <summary>
    /// Force and OpenLV are plain varint ints with no bounds enforced here; negative values
    /// round-trip but cost ten bytes each.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Force", DataFormat = DataFormat.TwosComplement)]
    public int Force {
      get {
        return _Force;
      }
      set {
        _Force = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"OpenLV", DataFormat = DataFormat.TwosComplement)]
    public int OpenLV {
      get {
        return _OpenLV;
      }
      set {
        _OpenLV = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"Des", DataFormat = DataFormat.Default)]
    public string Des {
      get {
        return _Des;
      }
      set {
        _Des = value;
      }
    }
    /// <summary>
    /// The extension store is created only when createIfMissing is true, so a row with no unknown
    /// fields can keep it null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// On every member the C# value and the ProtoEnum Value must stay equal, since protobuf-net
    /// maps the number from the attribute while code compares the C# value.
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys {
      
      /// <summary>
      /// Reordering these lines changes nothing because each value is written out, but changing a
      /// number does: stored rows and the ProtoEnum mapping both key on it.
      /// </summary>
      [ProtoEnum(Name=@"GUIDESTEP_PVE_1", Value=101101)]
      GUIDESTEP_PVE_1 = 101101,
      
      [ProtoEnum(Name=@"GUIDESTEP_RECRUIT", Value=101102)]
      GUIDESTEP_RECRUIT = 101102,
      
      [ProtoEnum(Name=@"GUIDESTEP_PVE_2", Value=101103)]
      GUIDESTEP_PVE_2 = 101103,
      
      [ProtoEnum(Name=@"GUIDESTEP_TIANMING", Value=101104)]
      GUIDESTEP_TIANMING = 101104,
      
      [ProtoEnum(Name=@"GUIDESTEP_PVE_3", Value=101105)]
      GUIDESTEP_PVE_3 = 101105,
      
      [ProtoEnum(Name=@"GUIDESTEP_SKILL_LEVEL", Value=101106)]
      GUIDESTEP_SKILL_LEVEL = 101106,
      
      [ProtoEnum(Name=@"GUIDESTEP_TASK", Value=101107)]
      GUIDESTEP_TASK = 101107,
      
      [ProtoEnum(Name=@"GUIDESTEP_PVE_4", Value=101108)]
      GUIDESTEP_PVE_4 = 101108,
      
      [ProtoEnum(Name=@"GUIDESTEP_HERO_LEVEL", Value=101109)]
      GUIDESTEP_HERO_LEVEL = 101109,
      
      [ProtoEnum(Name=@"GUIDESTEP_PVE_5", Value=101110)]
      GUIDESTEP_PVE_5 = 101110,
      
      [ProtoEnum(Name=@"GUIDESTEP_HERO_STAR", Value=101111)]
      GUIDESTEP_HERO_STAR = 101111,
      
      [ProtoEnum(Name=@"GUIDESTEP_PVE_6", Value=101112)]
      GUIDESTEP_PVE_6 = 101112,
      
      [ProtoEnum(Name=@"GUIDESTEP_RENAME", Value=101113)]
      GUIDESTEP_RENAME = 101113,
      
      /// <summary>
      /// GUIDESTEP_DAY_TASK, DAY_TASK1 and DAY_TASK2 are three separate ids, 101114, 101118 and
      /// 101120, interleaved with other steps rather than adjacent.
      /// </summary>
      [ProtoEnum(Name=@"GUIDESTEP_DAY_TASK", Value=101114)]
      GUIDESTEP_DAY_TASK = 101114,
      
      [ProtoEnum(Name=@"GUIDESTEP_ACTIVE_GIFT", Value=101115)]
      GUIDESTEP_ACTIVE_GIFT = 101115,
      
      /// <summary>
      /// GUIDESTEP_ARENA and GUIDESTEP_ARENA1 are distinct steps, 101116 and 101117, not aliases;
      /// only members assigned from another member share a number.
      /// </summary>
      [ProtoEnum(Name=@"GUIDESTEP_ARENA", Value=101116)]
      GUIDESTEP_ARENA = 101116,
      
      [ProtoEnum(Name=@"GUIDESTEP_ARENA1", Value=101117)]
      GUIDESTEP_ARENA1 = 101117,
      
      [ProtoEnum(Name=@"GUIDESTEP_DAY_TASK1", Value=101118)]
      GUIDESTEP_DAY_TASK1 = 101118,
      
      [ProtoEnum(Name=@"GUIDESTEP_PVE_8", Value=101119)]
      GUIDESTEP_PVE_8 = 101119,
      
      [ProtoEnum(Name=@"GUIDESTEP_DAY_TASK2", Value=101120)]
      GUIDESTEP_DAY_TASK2 = 101120,
      
      [ProtoEnum(Name=@"GUIDESTEP_ARTIFACT", Value=101121)]
      GUIDESTEP_ARTIFACT = 101121,
      
      [ProtoEnum(Name=@"GUIDESTEP_ARTIFACT_WEAR", Value=101122)]
      GUIDESTEP_ARTIFACT_WEAR = 101122,
      
      [ProtoEnum(Name=@"GUIDESTEP_ARMY", Value=101123)]
      GUIDESTEP_ARMY = 101123,
      
      [ProtoEnum(Name=@"GUIDESTEP_FRIEND", Value=101124)]
      GUIDESTEP_FRIEND = 101124,
      
      [ProtoEnum(Name=@"GUIDESTEP_CAMP", Value=101125)]
      GUIDESTEP_CAMP = 101125,
      
      [ProtoEnum(Name=@"GUIDESTEP_PVE_9", Value=101126)]
      GUIDESTEP_PVE_9 = 101126,
      
      [ProtoEnum(Name=@"GUIDESTEP_MINE", Value=101127)]
      GUIDESTEP_MINE = 101127,
      
      [ProtoEnum(Name=@"GUIDESTEP_CAMP_GRAIN", Value=101128)]
      GUIDESTEP_CAMP_GRAIN = 101128,
      
      [ProtoEnum(Name=@"GUIDESTEP_GETSTAR", Value=101129)]
      GUIDESTEP_GETSTAR = 101129,
      
      [ProtoEnum(Name=@"GUIDESTEP_ARMS", Value=101130)]
      GUIDESTEP_ARMS = 101130,
      
      [ProtoEnum(Name=@"GUIDESTEP_TEAM_BATTLE", Value=101131)]
      GUIDESTEP_TEAM_BATTLE = 101131,
      
      [ProtoEnum(Name=@"GUIDESTEP_AC_PVE", Value=101132)]
      GUIDESTEP_AC_PVE = 101132,
      
      [ProtoEnum(Name=@"GUIDESTEP_TRIALS", Value=101133)]
      GUIDESTEP_TRIALS = 101133,
      
      [ProtoEnum(Name=@"GUIDESTEP_TALENT_GET", Value=101134)]
      GUIDESTEP_TALENT_GET = 101134,
      
      [ProtoEnum(Name=@"GUIDESTEP_TALENT", Value=101135)]
      GUIDESTEP_TALENT = 101135,
      
      [ProtoEnum(Name=@"GUIDESTEP_MINE_GEM", Value=101136)]
      GUIDESTEP_MINE_GEM = 101136,
      
      [ProtoEnum(Name=@"GUIDESTEP_INLAY", Value=101137)]
      GUIDESTEP_INLAY = 101137,
      
      [ProtoEnum(Name=@"GUIDESTEP_SHENQI", Value=101138)]
      GUIDESTEP_SHENQI = 101138,
      
      [ProtoEnum(Name=@"GUIDESTEP_TOP_ARENA", Value=101139)]
      GUIDESTEP_TOP_ARENA = 101139,
      
      [ProtoEnum(Name=@"GUIDESTEP_ARTIFACT_STAR", Value=101140)]
      GUIDESTEP_ARTIFACT_STAR = 101140,
      
      /// <summary>
      /// GUIDESTEP_OFFICIAL at 101141 is the last step with an alias; the alias run below ends on
      /// the same number.
      /// </summary>
      [ProtoEnum(Name=@"GUIDESTEP_OFFICIAL", Value=101141)]
      GUIDESTEP_OFFICIAL = 101141,
      
      /// <summary>
      /// The names GuideWnd registers its sub-step handlers under: each is the step of the same
      /// meaning above, so the server's step id finds its handler under either name.
      /// </summary>
      [ProtoEnum(Name=@"GuidePVE01", Value=101101)]
      GuidePVE01 = GUIDESTEP_PVE_1,
      
      /// <summary>
      /// Each alias is assigned from its step member rather than a literal, so its C# value cannot
      /// drift from the step, but its ProtoEnum Value is a literal that must be edited together
      /// with it.
      /// </summary>
      [ProtoEnum(Name=@"GuideRecruit", Value=101102)]
      GuideRecruit = GUIDESTEP_RECRUIT,
      
      [ProtoEnum(Name=@"GuidePVE02", Value=101103)]
      GuidePVE02 = GUIDESTEP_PVE_2,
      
      [ProtoEnum(Name=@"GuideTianMing", Value=101104)]
      GuideTianMing = GUIDESTEP_TIANMING,
      
      [ProtoEnum(Name=@"GuidePVE03", Value=101105)]
      GuidePVE03 = GUIDESTEP_PVE_3,
      
      [ProtoEnum(Name=@"GuideSkillLevel", Value=101106)]
      GuideSkillLevel = GUIDESTEP_SKILL_LEVEL,
      
      [ProtoEnum(Name=@"GuideTask", Value=101107)]
      GuideTask = GUIDESTEP_TASK,
      
      [ProtoEnum(Name=@"GuidePVE04", Value=101108)]
      GuidePVE04 = GUIDESTEP_PVE_4,
      
      [ProtoEnum(Name=@"GuideHeroLevel", Value=101109)]
      GuideHeroLevel = GUIDESTEP_HERO_LEVEL,
      
      [ProtoEnum(Name=@"GuidePVE05", Value=101110)]
      GuidePVE05 = GUIDESTEP_PVE_5,
      
      [ProtoEnum(Name=@"GuideHeroStar", Value=101111)]
      GuideHeroStar = GUIDESTEP_HERO_STAR,
      
      [ProtoEnum(Name=@"GuidePVE06", Value=101112)]
      GuidePVE06 = GUIDESTEP_PVE_6,
      
      [ProtoEnum(Name=@"GuideReName", Value=101113)]
      GuideReName = GUIDESTEP_RENAME,
      
      [ProtoEnum(Name=@"GuideDayTask", Value=101114)]
      GuideDayTask = GUIDESTEP_DAY_TASK,
      
      [ProtoEnum(Name=@"GuideActiveGift", Value=101115)]
      GuideActiveGift = GUIDESTEP_ACTIVE_GIFT,
      
      [ProtoEnum(Name=@"GuideArena", Value=101116)]
      GuideArena = GUIDESTEP_ARENA,
      
      [ProtoEnum(Name=@"GuideArena1", Value=101117)]
      GuideArena1 = GUIDESTEP_ARENA1,
      
      [ProtoEnum(Name=@"GuideDayTask1", Value=101118)]
      GuideDayTask1 = GUIDESTEP_DAY_TASK1,
      
      [ProtoEnum(Name=@"GuidePVE08", Value=101119)]
      GuidePVE08 = GUIDESTEP_PVE_8,
      
      [ProtoEnum(Name=@"GuideDayTask2", Value=101120)]
      GuideDayTask2 = GUIDESTEP_DAY_TASK2,
      
      /// <summary>
      /// An alias name need not echo its step name: GuideArtifactGet equals GUIDESTEP_ARTIFACT, so
      /// both compare equal to 101121.
      /// </summary>
      [ProtoEnum(Name=@"GuideArtifactGet", Value=101121)]
      GuideArtifactGet = GUIDESTEP_ARTIFACT,
      
      [ProtoEnum(Name=@"GuideArtifactWear", Value=101122)]
      GuideArtifactWear = GUIDESTEP_ARTIFACT_WEAR,
      
      [ProtoEnum(Name=@"GuideArmy", Value=101123)]
      GuideArmy = GUIDESTEP_ARMY,
      
      [ProtoEnum(Name=@"GuideFriend", Value=101124)]
      GuideFriend = GUIDESTEP_FRIEND,
      
      [ProtoEnum(Name=@"GuideCamp", Value=101125)]
      GuideCamp = GUIDESTEP_CAMP,
      
      [ProtoEnum(Name=@"GuidePVE09", Value=101126)]
      GuidePVE09 = GUIDESTEP_PVE_9,
      
      [ProtoEnum(Name=@"GuideMine", Value=101127)]
      GuideMine = GUIDESTEP_MINE,
      
      [ProtoEnum(Name=@"GuideCampGrain", Value=101128)]
      GuideCampGrain = GUIDESTEP_CAMP_GRAIN,
      
      /// <summary>
      /// Likewise GuideStarFight is 101129, the value of GUIDESTEP_GETSTAR, and GuideTopBattle
      /// below is GUIDESTEP_TOP_ARENA, 101139.
      /// </summary>
      [ProtoEnum(Name=@"GuideStarFight", Value=101129)]
      GuideStarFight = GUIDESTEP_GETSTAR,
      
      [ProtoEnum(Name=@"GuideArms", Value=101130)]
      GuideArms = GUIDESTEP_ARMS,
      
      [ProtoEnum(Name=@"GuideTeamBattle", Value=101131)]
      GuideTeamBattle = GUIDESTEP_TEAM_BATTLE,
      
      [ProtoEnum(Name=@"GuidePVEAC", Value=101132)]
      GuidePVEAC = GUIDESTEP_AC_PVE,
      
      [ProtoEnum(Name=@"GuideTrial", Value=101133)]
      GuideTrial = GUIDESTEP_TRIALS,
      
      [ProtoEnum(Name=@"GuideTalentGet", Value=101134)]
      GuideTalentGet = GUIDESTEP_TALENT_GET,
      
      [ProtoEnum(Name=@"GuideTalent", Value=101135)]
      GuideTalent = GUIDESTEP_TALENT,
      
      [ProtoEnum(Name=@"GuideMineGem", Value=101136)]
      GuideMineGem = GUIDESTEP_MINE_GEM,
      
      [ProtoEnum(Name=@"GuideEquipInlay", Value=101137)]
      GuideEquipInlay = GUIDESTEP_INLAY,
      
      [ProtoEnum(Name=@"GuideShenQi", Value=101138)]
      GuideShenQi = GUIDESTEP_SHENQI,
      
      [ProtoEnum(Name=@"GuideTopBattle", Value=101139)]
      GuideTopBattle = GUIDESTEP_TOP_ARENA,
      
      [ProtoEnum(Name=@"GuideArtifactStar", Value=101140)]
      GuideArtifactStar = GUIDESTEP_ARTIFACT_STAR,
      
      /// <summary>
      /// Because aliases share values, a switch cannot tell GuideOfficial from GUIDESTEP_OFFICIAL,
      /// and case labels for both names in one switch fail to compile as duplicate cases.
      /// </summary>
      [ProtoEnum(Name=@"GuideOfficial", Value=101141)]
      GuideOfficial = GUIDESTEP_OFFICIAL,
      
      /// <summary>
      /// Mission names that the guide handlers report to analytics by name (ToString); no caller
      /// reads them as a step id, so each keeps its own number after 101141 and so its own name.
      /// </summary>
      [ProtoEnum(Name=@"GUIDE_MISSION_CHAPTER1", Value=101142)]
      GUIDE_MISSION_CHAPTER1 = 101142,
      
      /// <summary>
      /// Guide1 is 101143, not 1; the digits in these mission names are part of the name and say
      /// nothing about the number.
      /// </summary>
      [ProtoEnum(Name=@"Guide1", Value=101143)]
      Guide1 = 101143,
      
      [ProtoEnum(Name=@"GUIDE_MISSION_TIANMING", Value=101144)]
      GUIDE_MISSION_TIANMING = 101144,
      
      [ProtoEnum(Name=@"MainTask", Value=101145)]
      MainTask = 101145,
      
      [ProtoEnum(Name=@"ITEM_FARMING_1", Value=101146)]
      ITEM_FARMING_1 = 101146,
      
      [ProtoEnum(Name=@"ITEM_FARMING_3", Value=101147)]
      ITEM_FARMING_3 = 101147,
      
      [ProtoEnum(Name=@"ITEM_STAR_1", Value=101148)]
      ITEM_STAR_1 = 101148,
      
      [ProtoEnum(Name=@"ITEM_FARMING_5", Value=101149)]
      ITEM_FARMING_5 = 101149,
      
      /// <summary>
      /// DayTask reuses words from the step names but is a separate number, 101150, while
      /// GUIDESTEP_DAY_TASK is 101114, so the two never compare equal.
      /// </summary>
      [ProtoEnum(Name=@"DayTask", Value=101150)]
      DayTask = 101150,
      
      /// <summary>
      /// Arena (101151) and Arena1 (101152) likewise differ from GUIDESTEP_ARENA and
      /// GUIDESTEP_ARENA1, which are 101116 and 101117.
      /// </summary>
      [ProtoEnum(Name=@"Arena", Value=101151)]
      Arena = 101151,
      
      [ProtoEnum(Name=@"Arena1", Value=101152)]
      Arena1 = 101152,
      
      [ProtoEnum(Name=@"DayTask1", Value=101153)]
      DayTask1 = 101153,
      
      [ProtoEnum(Name=@"GUIDE_MISSION_CHAPTER3", Value=101154)]
      GUIDE_MISSION_CHAPTER3 = 101154,
      
      [ProtoEnum(Name=@"DayTask2", Value=101155)]
      DayTask2 = 101155,
      
      [ProtoEnum(Name=@"Guide9", Value=101156)]
      Guide9 = 101156,
      
      [ProtoEnum(Name=@"Friend", Value=101157)]
      Friend = 101157,
      
      [ProtoEnum(Name=@"Camp", Value=101158)]
      Camp = 101158,
      
      [ProtoEnum(Name=@"ITEM_SWEEP_1", Value=101159)]
      ITEM_SWEEP_1 = 101159,
      
      /// <summary>
      /// PLUNDERMINE (101160) and CAMPGRAIN (101161) are not aliases of GUIDESTEP_MINE or
      /// GUIDESTEP_CAMP_GRAIN; parsing either name yields the mission number.
      /// </summary>
      [ProtoEnum(Name=@"PLUNDERMINE", Value=101160)]
      PLUNDERMINE = 101160,
      
      [ProtoEnum(Name=@"CAMPGRAIN", Value=101161)]
      CAMPGRAIN = 101161,
      
      [ProtoEnum(Name=@"Guide11", Value=101162)]
      Guide11 = 101162,
      
      /// <summary>
      /// Guide13_1 sits between Guide11 and Guide12 in number order at 101163; the numerals in
      /// these names don't follow the enum order.
      /// </summary>
      [ProtoEnum(Name=@"Guide13_1", Value=101163)]
      Guide13_1 = 101163,
      
      [ProtoEnum(Name=@"Guide12", Value=101164)]
      Guide12 = 101164,
      
      [ProtoEnum(Name=@"Guide15", Value=101165)]
      Guide15 = 101165,
      
      [ProtoEnum(Name=@"TALENT", Value=101166)]
      TALENT = 101166,
      
      [ProtoEnum(Name=@"GEMMINE", Value=101167)]
      GEMMINE = 101167,
      
      /// <summary>
      /// EquipInlay is 101168 while GuideEquipInlay is 101137; a one-word difference in name here
      /// means a different number.
      /// </summary>
      [ProtoEnum(Name=@"EquipInlay", Value=101168)]
      EquipInlay = 101168,
      
      [ProtoEnum(Name=@"Guide19", Value=101169)]
      Guide19 = 101169,
      
      /// <summary>
      /// ARTIFACTSTAR is 101170, apart from GUIDESTEP_ARTIFACT_STAR and GuideArtifactStar at
      /// 101140.
      /// </summary>
      [ProtoEnum(Name=@"ARTIFACTSTAR", Value=101170)]
      ARTIFACTSTAR = 101170,
      
      /// <summary>
      /// Guide14 at 101171 ends the enum; a new member of any run takes 101172 onward, since every
      /// number from 101101 up to here is already in use.
      /// </summary>
      [ProtoEnum(Name=@"Guide14", Value=101171)]
      Guide14 = 101171
    }
  }
}
