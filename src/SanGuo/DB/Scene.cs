/*
 * Scene row as a protobuf-net message of twenty-two fields. It has twelve required scalars, eight
 * integers and four strings, and ten repeated lists: eight of IDCount entries, one of strings and
 * one of integers. Tags run from 1 to 22, with ID first and the rest in name order, ignoring case.
 * Every list has only a getter and starts empty, so callers never see null. Unknown tags are kept
 * through the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Scene")]
  [Serializable]
  public class Scene : IExtensible {
    private int _ID;
    private string _CarbonDec;
    private string _CarbonName;
    private int _DropBoxID;
    private int _ExBox;
    private int _FightMaxTimes;
    /// <summary>
    /// Each IDCount element is written as its own length-prefixed nested message under its list's
    /// tag.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _FightResetDiamond = new List<global::SanGuo.DB.IDCount>();
    private string _Icon;
    private int _MonsterID;
    private string _NameID;
    private readonly List<global::SanGuo.DB.IDCount> _NumGet = new List<global::SanGuo.DB.IDCount>();
    /// <summary>
    /// PlotID holds strings even though its name ends in ID. Each element is written as a separate
    /// length-prefixed UTF-8 entry under tag 12.
    /// </summary>
    private readonly List<string> _PlotID = new List<string>();
    private int _SpiritNeed;
    private int _StarNum;
    private readonly List<global::SanGuo.DB.IDCount> _StoryMonster = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _StoryMonsterArmLv = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _StoryMonsterAwakeLv = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _StoryMonsterEvolutionLv = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _StoryMonsterLv = new List<global::SanGuo.DB.IDCount>();
    /// <summary>
    /// StoryMonsterpower is the only integer list among the StoryMonster fields, and its lower-case
    /// p is kept in the wire Name too.
    /// </summary>
    private readonly List<int> _StoryMonsterpower = new List<int>();
    private readonly List<global::SanGuo.DB.IDCount> _StoryMonsterStar = new List<global::SanGuo.DB.IDCount>();
    private int _SuggestFighting;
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
    [ProtoMember(2, IsRequired = true, Name=@"CarbonDec", DataFormat = DataFormat.Default)]
    public string CarbonDec {
      get {
        return _CarbonDec;
      }
      set {
        _CarbonDec = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"CarbonName", DataFormat = DataFormat.Default)]
    public string CarbonName {
      get {
        return _CarbonName;
      }
      set {
        _CarbonName = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"DropBoxID", DataFormat = DataFormat.TwosComplement)]
    public int DropBoxID {
      get {
        return _DropBoxID;
      }
      set {
        _DropBoxID = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"ExBox", DataFormat = DataFormat.TwosComplement)]
    public int ExBox {
      get {
        return _ExBox;
      }
      set {
        _ExBox = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"FightMaxTimes", DataFormat = DataFormat.TwosComplement)]
    public int FightMaxTimes {
      get {
        return _FightMaxTimes;
      }
      set {
        _FightMaxTimes = value;
      }
    }
    /// <summary>
    /// Repeated fields carry no IsRequired flag. An empty list writes nothing, and a reader that
    /// finds no tag 7 leaves the list empty.
    /// </summary>
    [ProtoMember(7, Name=@"FightResetDiamond", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> FightResetDiamond {
      get {
        return _FightResetDiamond;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon {
      get {
        return _Icon;
      }
      set {
        _Icon = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"MonsterID", DataFormat = DataFormat.TwosComplement)]
    public int MonsterID {
      get {
        return _MonsterID;
      }
      set {
        _MonsterID = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
    public string NameID {
      get {
        return _NameID;
      }
      set {
        _NameID = value;
      }
    }
    [ProtoMember(11, Name=@"NumGet", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> NumGet {
      get {
        return _NumGet;
      }
    }
    /// <summary>
    /// Merging the same bytes into an existing Scene appends rather than replaces, so PlotID and
    /// every other list would then hold each entry twice.
    /// </summary>
    [ProtoMember(12, Name=@"PlotID", DataFormat = DataFormat.Default)]
    public List<string> PlotID {
      get {
        return _PlotID;
      }
    }
    [ProtoMember(13, IsRequired = true, Name=@"SpiritNeed", DataFormat = DataFormat.TwosComplement)]
    public int SpiritNeed {
      get {
        return _SpiritNeed;
      }
      set {
        _SpiritNeed = value;
      }
    }
    [ProtoMember(14, IsRequired = true, Name=@"StarNum", DataFormat = DataFormat.TwosComplement)]
    public int StarNum {
      get {
        return _StarNum;
      }
      set {
        _StarNum = value;
      }
    }
    /// <summary>
    /// The StoryMonster lists, tags 15 to 21, are stored independently, and nothing here ties an
    /// entry in StoryMonsterLv to the entry at the same index in StoryMonster.
    /// </summary>
    [ProtoMember(15, Name=@"StoryMonster", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> StoryMonster {
      get {
        return _StoryMonster;
      }
    }
    [ProtoMember(16, Name=@"StoryMonsterArmLv", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> StoryMonsterArmLv {
      get {
        return _StoryMonsterArmLv;
      }
    }
    [ProtoMember(17, Name=@"StoryMonsterAwakeLv", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> StoryMonsterAwakeLv {
      get {
        return _StoryMonsterAwakeLv;
      }
    }
    [ProtoMember(18, Name=@"StoryMonsterEvolutionLv", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> StoryMonsterEvolutionLv {
      get {
        return _StoryMonsterEvolutionLv;
      }
    }
    [ProtoMember(19, Name=@"StoryMonsterLv", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> StoryMonsterLv {
      get {
        return _StoryMonsterLv;
      }
    }
    /// <summary>
    /// TwosComplement applies to each element: a value of 1000 takes a two-byte varint plus a
    /// two-byte tag, because tag numbers above 15 no longer fit in one byte.
    /// </summary>
    [ProtoMember(20, Name=@"StoryMonsterpower", DataFormat = DataFormat.TwosComplement)]
    public List<int> StoryMonsterpower {
      get {
        return _StoryMonsterpower;
      }
    }
    [ProtoMember(21, Name=@"StoryMonsterStar", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> StoryMonsterStar {
      get {
        return _StoryMonsterStar;
      }
    }
    /// <summary>
    /// SuggestFighting holds tag 22, the highest in this message, so a new field must use a number
    /// not already taken.
    /// </summary>
    [ProtoMember(22, IsRequired = true, Name=@"SuggestFighting", DataFormat = DataFormat.TwosComplement)]
    public int SuggestFighting {
      get {
        return _SuggestFighting;
      }
      set {
        _SuggestFighting = value;
      }
    }
    /// <summary>
    /// Fields this class does not declare are collected in extensionObject while reading and
    /// emitted again on write; the store is created only on demand.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
