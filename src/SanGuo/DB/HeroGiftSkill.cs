/*
 * A protobuf-net message of required integer and string fields plus two repeated string lists,
 * Effect and ShowEffect. The lists are created with the object and exposed without setters, so the
 * serializer adds decoded strings to them in place. Unknown fields go to the extension object and
 * are written back out.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroGiftSkill")]
  [Serializable]
  public class HeroGiftSkill : IExtensible {
    private int _ID;
    private int _Awake;
    /// <summary>
    /// Never null, since it is readonly and initialized; reusing an instance for a second
    /// deserialization adds to what it already holds.
    /// </summary>
    private readonly List<string> _Effect = new List<string>();
    private int _GiftSkillID;
    private string _LvShow;
    private readonly List<string> _ShowEffect = new List<string>();
    private string _ShowTime;
    private string _SkillDesc;
    private int _SkillLevel;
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
    [ProtoMember(2, IsRequired = true, Name=@"Awake", DataFormat = DataFormat.TwosComplement)]
    public int Awake {
      get {
        return _Awake;
      }
      set {
        _Awake = value;
      }
    }
    /// <summary>
    /// Each string is emitted with its own tag 3 in list order, and that order is preserved when
    /// read back.
    /// </summary>
    [ProtoMember(3, Name=@"Effect", DataFormat = DataFormat.Default)]
    public List<string> Effect {
      get {
        return _Effect;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"GiftSkillID", DataFormat = DataFormat.TwosComplement)]
    public int GiftSkillID {
      get {
        return _GiftSkillID;
      }
      set {
        _GiftSkillID = value;
      }
    }
    /// <summary>
    /// LvShow and ShowTime are required strings, not numbers, so they travel length-prefixed like
    /// SkillDesc.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"LvShow", DataFormat = DataFormat.Default)]
    public string LvShow {
      get {
        return _LvShow;
      }
      set {
        _LvShow = value;
      }
    }
    [ProtoMember(6, Name=@"ShowEffect", DataFormat = DataFormat.Default)]
    public List<string> ShowEffect {
      get {
        return _ShowEffect;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"ShowTime", DataFormat = DataFormat.Default)]
    public string ShowTime {
      get {
        return _ShowTime;
      }
      set {
        _ShowTime = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"SkillDesc", DataFormat = DataFormat.Default)]
    public string SkillDesc {
      get {
        return _SkillDesc;
      }
      set {
        _SkillDesc = value;
      }
    }
    /// <summary>
    /// SkillLevel is varint field 9; ID, Awake, GiftSkillID and SkillLevel are the four integer
    /// fields.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name=@"SkillLevel", DataFormat = DataFormat.TwosComplement)]
    public int SkillLevel {
      get {
        return _SkillLevel;
      }
      set {
        _SkillLevel = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
