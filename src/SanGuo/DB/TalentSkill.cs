/*
 * Holds one record for protobuf-net: a required integer ID at tag 1, a list of strings EffectDes
 * at tag 2, and four required strings at tags 3 to 6. Every string here, SkillLv included, is
 * length-prefixed text rather than a number.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"TalentSkill")]
  [Serializable]
  public class TalentSkill : IExtensible {
    private int _ID;
    /// <summary>
    /// Each string in the list is written as its own tagged field in list order, and reading
    /// appends to this existing list.
    /// </summary>
    private readonly List<string> _EffectDes = new List<string>();
    private string _SkillDes;
    private string _SkillLv;
    private string _TalentIcon;
    private string _TalentName;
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
    [ProtoMember(2, Name=@"EffectDes", DataFormat = DataFormat.Default)]
    public List<string> EffectDes {
      get {
        return _EffectDes;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"SkillDes", DataFormat = DataFormat.Default)]
    public string SkillDes {
      get {
        return _SkillDes;
      }
      set {
        _SkillDes = value;
      }
    }
    /// <summary>
    /// Unlike the integer SkillLv in SoulSkill and SoulCost, this one is a string, so values do not
    /// carry across those types without conversion.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"SkillLv", DataFormat = DataFormat.Default)]
    public string SkillLv {
      get {
        return _SkillLv;
      }
      set {
        _SkillLv = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"TalentIcon", DataFormat = DataFormat.Default)]
    public string TalentIcon {
      get {
        return _TalentIcon;
      }
      set {
        _TalentIcon = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"TalentName", DataFormat = DataFormat.Default)]
    public string TalentName {
      get {
        return _TalentName;
      }
      set {
        _TalentName = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
