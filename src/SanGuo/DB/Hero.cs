/*
 * Describes one Hero record as a protobuf-net message with 37 tags: required integers and strings
 * for the scalar attributes, and eight repeated lists of IDCount entries, integers or floats. Tag
 * numbers follow the order in which the fields are declared, starting with HeroID at 1. The
 * properties only store and return values. The list properties have no setter, so each list exists
 * from construction and is filled in place.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Hero")]
  [Serializable]
  public class Hero : IExtensible {
    private int _HeroID;
    private int _Anger;
    private string _AngerIcon;
    private int _ArmProp;
    private int _ArmType;
    private int _AwakeID;
    /// <summary>
    /// ConvertItem starts empty and is readonly, so it is never null. Deserializing into a Hero
    /// that already has entries appends to them.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _ConvertItem = new List<global::SanGuo.DB.IDCount>();
    private int _Country;
    /// <summary>
    /// Delay holds floats. FixedSize writes each one as four bytes under wire type 5, and because
    /// the list is not packed, each value also gets its own one-byte key, so three delays take
    /// fifteen bytes.
    /// </summary>
    private readonly List<float> _Delay = new List<float>();
    private string _DesID;
    private int _Display;
    private int _Frag;
    private readonly List<int> _GiftID = new List<int>();
    private int _HeroType;
    /// <summary>
    /// Icon, Model, AngerIcon and the DesID and NameID strings are all required, so an empty string
    /// is still written as a key followed by a length of 0.
    /// </summary>
    private string _Icon;
    private int _ItemColor;
    private int _Job;
    private int _LevelBase;
    private int _Limit;
    private int _Male;
    private int _MaxLV;
    private int _MaxStar;
    private string _Model;
    private readonly List<int> _ModelSoundID = new List<int>();
    private string _NameID;
    private readonly List<int> _NewScale = new List<int>();
    private int _Quality;
    private int _Scale;
    private readonly List<int> _SoulSkill = new List<int>();
    private string _SpecialDesID;
    private int _StartStar;
    private int _Talent;
    private readonly List<global::SanGuo.DB.IDCount> _TalentSkill = new List<global::SanGuo.DB.IDCount>();
    private string _BriefDesID;
    private int _EvolutionId;
    private int _ExpIndex;
    private readonly List<int> _HeroFetters = new List<int>();
    private IExtension extensionObject;

    /// <summary>
    /// HeroID serves as the key field here in place of a field named ID. It is required, so it is
    /// written even when 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"HeroID", DataFormat = DataFormat.TwosComplement)]
    public int HeroID {
      get {
        return _HeroID;
      }
      set {
        _HeroID = value;
      }
    }
    [ProtoMember(2, IsRequired = true, Name=@"Anger", DataFormat = DataFormat.TwosComplement)]
    public int Anger {
      get {
        return _Anger;
      }
      set {
        _Anger = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"AngerIcon", DataFormat = DataFormat.Default)]
    public string AngerIcon {
      get {
        return _AngerIcon;
      }
      set {
        _AngerIcon = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"ArmProp", DataFormat = DataFormat.TwosComplement)]
    public int ArmProp {
      get {
        return _ArmProp;
      }
      set {
        _ArmProp = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"ArmType", DataFormat = DataFormat.TwosComplement)]
    public int ArmType {
      get {
        return _ArmType;
      }
      set {
        _ArmType = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"AwakeID", DataFormat = DataFormat.TwosComplement)]
    public int AwakeID {
      get {
        return _AwakeID;
      }
      set {
        _AwakeID = value;
      }
    }
    [ProtoMember(7, Name=@"ConvertItem", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ConvertItem {
      get {
        return _ConvertItem;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"Country", DataFormat = DataFormat.TwosComplement)]
    public int Country {
      get {
        return _Country;
      }
      set {
        _Country = value;
      }
    }
    [ProtoMember(9, Name=@"Delay", DataFormat = DataFormat.FixedSize)]
    public List<float> Delay {
      get {
        return _Delay;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"DesID", DataFormat = DataFormat.Default)]
    public string DesID {
      get {
        return _DesID;
      }
      set {
        _DesID = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"Display", DataFormat = DataFormat.TwosComplement)]
    public int Display {
      get {
        return _Display;
      }
      set {
        _Display = value;
      }
    }
    [ProtoMember(12, IsRequired = true, Name=@"Frag", DataFormat = DataFormat.TwosComplement)]
    public int Frag {
      get {
        return _Frag;
      }
      set {
        _Frag = value;
      }
    }
    [ProtoMember(13, Name=@"GiftID", DataFormat = DataFormat.TwosComplement)]
    public List<int> GiftID {
      get {
        return _GiftID;
      }
    }
    [ProtoMember(14, IsRequired = true, Name=@"HeroType", DataFormat = DataFormat.TwosComplement)]
    public int HeroType {
      get {
        return _HeroType;
      }
      set {
        _HeroType = value;
      }
    }
    [ProtoMember(15, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon {
      get {
        return _Icon;
      }
      set {
        _Icon = value;
      }
    }
    /// <summary>
    /// Tag 16 is the first whose key no longer fits in one byte: (16 &lt;&lt; 3) | 0 = 128 encodes
    /// as 0x80 0x01. From ItemColor through HeroFetters, every field key therefore costs two bytes.
    /// </summary>
    [ProtoMember(16, IsRequired = true, Name=@"ItemColor", DataFormat = DataFormat.TwosComplement)]
    public int ItemColor {
      get {
        return _ItemColor;
      }
      set {
        _ItemColor = value;
      }
    }
    [ProtoMember(17, IsRequired = true, Name=@"Job", DataFormat = DataFormat.TwosComplement)]
    public int Job {
      get {
        return _Job;
      }
      set {
        _Job = value;
      }
    }
    [ProtoMember(18, IsRequired = true, Name=@"LevelBase", DataFormat = DataFormat.TwosComplement)]
    public int LevelBase {
      get {
        return _LevelBase;
      }
      set {
        _LevelBase = value;
      }
    }
    /// <summary>
    /// Limit, MaxLV and MaxStar are stored as given. Nothing here checks that StartStar is at most
    /// MaxStar or that LevelBase is at most MaxLV.
    /// </summary>
    [ProtoMember(19, IsRequired = true, Name=@"Limit", DataFormat = DataFormat.TwosComplement)]
    public int Limit {
      get {
        return _Limit;
      }
      set {
        _Limit = value;
      }
    }
    [ProtoMember(20, IsRequired = true, Name=@"Male", DataFormat = DataFormat.TwosComplement)]
    public int Male {
      get {
        return _Male;
      }
      set {
        _Male = value;
      }
    }
    [ProtoMember(21, IsRequired = true, Name=@"MaxLV", DataFormat = DataFormat.TwosComplement)]
    public int MaxLV {
      get {
        return _MaxLV;
      }
      set {
        _MaxLV = value;
      }
    }
    [ProtoMember(22, IsRequired = true, Name=@"MaxStar", DataFormat = DataFormat.TwosComplement)]
    public int MaxStar {
      get {
        return _MaxStar;
      }
      set {
        _MaxStar = value;
      }
    }
    [ProtoMember(23, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model {
      get {
        return _Model;
      }
      set {
        _Model = value;
      }
    }
    /// <summary>
    /// ModelSoundID, NewScale, SoulSkill, GiftID and HeroFetters are unpacked integer lists. An
    /// entry such as 7 under tag 24 is written as the key bytes 0xC0 0x01 followed by 0x07.
    /// </summary>
    [ProtoMember(24, Name=@"ModelSoundID", DataFormat = DataFormat.TwosComplement)]
    public List<int> ModelSoundID {
      get {
        return _ModelSoundID;
      }
    }
    [ProtoMember(25, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
    public string NameID {
      get {
        return _NameID;
      }
      set {
        _NameID = value;
      }
    }
    [ProtoMember(26, Name=@"NewScale", DataFormat = DataFormat.TwosComplement)]
    public List<int> NewScale {
      get {
        return _NewScale;
      }
    }
    [ProtoMember(27, IsRequired = true, Name=@"Quality", DataFormat = DataFormat.TwosComplement)]
    public int Quality {
      get {
        return _Quality;
      }
      set {
        _Quality = value;
      }
    }
    /// <summary>
    /// Scale is a single integer at tag 28, and NewScale is a separate integer list at tag 26;
    /// setting one does not change the other.
    /// </summary>
    [ProtoMember(28, IsRequired = true, Name=@"Scale", DataFormat = DataFormat.TwosComplement)]
    public int Scale {
      get {
        return _Scale;
      }
      set {
        _Scale = value;
      }
    }
    [ProtoMember(29, Name=@"SoulSkill", DataFormat = DataFormat.TwosComplement)]
    public List<int> SoulSkill {
      get {
        return _SoulSkill;
      }
    }
    [ProtoMember(30, IsRequired = true, Name=@"SpecialDesID", DataFormat = DataFormat.Default)]
    public string SpecialDesID {
      get {
        return _SpecialDesID;
      }
      set {
        _SpecialDesID = value;
      }
    }
    [ProtoMember(31, IsRequired = true, Name=@"StartStar", DataFormat = DataFormat.TwosComplement)]
    public int StartStar {
      get {
        return _StartStar;
      }
      set {
        _StartStar = value;
      }
    }
    [ProtoMember(32, IsRequired = true, Name=@"Talent", DataFormat = DataFormat.TwosComplement)]
    public int Talent {
      get {
        return _Talent;
      }
      set {
        _Talent = value;
      }
    }
    /// <summary>
    /// TalentSkill, like ConvertItem, holds IDCount messages, each written as its own
    /// length-delimited field. For tag 33 with wire type 2 the key is 266, encoded as 0x8A 0x02.
    /// </summary>
    [ProtoMember(33, Name=@"TalentSkill", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> TalentSkill {
      get {
        return _TalentSkill;
      }
    }
    [ProtoMember(34, IsRequired = true, Name=@"BriefDesID", DataFormat = DataFormat.Default)]
    public string BriefDesID {
      get {
        return _BriefDesID;
      }
      set {
        _BriefDesID = value;
      }
    }
    /// <summary>
    /// EvolutionId and ExpIndex are plain integers at tags 35 and 36, and this class does not
    /// resolve what they point to.
    /// </summary>
    [ProtoMember(35, IsRequired = true, Name=@"EvolutionId", DataFormat = DataFormat.TwosComplement)]
    public int EvolutionId {
      get {
        return _EvolutionId;
      }
      set {
        _EvolutionId = value;
      }
    }
    [ProtoMember(36, IsRequired = true, Name=@"ExpIndex", DataFormat = DataFormat.TwosComplement)]
    public int ExpIndex {
      get {
        return _ExpIndex;
      }
      set {
        _ExpIndex = value;
      }
    }
    /// <summary>
    /// HeroFetters has the highest declared tag, 37. A higher tag read from input is kept in the
    /// extension object instead of being dropped.
    /// </summary>
    [ProtoMember(37, Name=@"HeroFetters", DataFormat = DataFormat.TwosComplement)]
    public List<int> HeroFetters {
      get {
        return _HeroFetters;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
