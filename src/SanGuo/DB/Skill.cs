/*
 * Describes one skill row as a protobuf-net message of 27 numbered fields: 12 required strings, 9
 * required ints, the required float ShakeTime and five repeated lists (CameraId, CameraRate,
 * Delay, Element and SkillSound). Scalars are plain get/set pairs with no checks. Each list is a
 * readonly instance reached only by its getter, so decoding and callers both add to that same
 * object. Integers go on the wire as varints and floats as four fixed bytes. Fields that this
 * class does not declare are held in extensionObject and written back out.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Skill")]
  [Serializable]
  public class Skill : IExtensible {
    private int _ID;
    private string _AngerPic;
    private string _AttackAction;
    private string _AttackEffect;
    /// <summary>
    /// CameraId and CameraRate are separate repeated fields. Nothing here keeps them the same
    /// length, so a reader that pairs them by index must stay within both counts.
    /// </summary>
    private readonly List<int> _CameraId = new List<int>();
    private readonly List<int> _CameraRate = new List<int>();
    private readonly List<float> _Delay = new List<float>();
    private int _DelayTime;
    /// <summary>
    /// DescID and the other string fields have no initializer, so they stay null until assigned.
    /// </summary>
    private string _DescID;
    private string _DescType;
    private readonly List<int> _Element = new List<int>();
    private string _HittingEffect;
    private string _Icon;
    private string _MoveAction;
    private string _MoveEffect;
    private int _MovePlace;
    private int _MoveType;
    private string _NameID;
    /// <summary>
    /// A single-precision value, so a number such as 0.1 comes back as the nearest float rather
    /// than exactly 0.1.
    /// </summary>
    private float _ShakeTime;
    private int _SkillColor;
    private int _SkillEffectType;
    private int _SkillLevel;
    private readonly List<int> _SkillSound = new List<int>();
    private int _SkillType;
    private string _StartAction;
    private string _StartEffect;
    private int _TouchValue;
    private IExtension extensionObject;

    /// <summary>
    /// Because ID is marked IsRequired, it is written even when it is 0, unlike a member left at
    /// its default without IsRequired.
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
    [ProtoMember(2, IsRequired = true, Name=@"AngerPic", DataFormat = DataFormat.Default)]
    public string AngerPic {
      get {
        return _AngerPic;
      }
      set {
        _AngerPic = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"AttackAction", DataFormat = DataFormat.Default)]
    public string AttackAction {
      get {
        return _AttackAction;
      }
      set {
        _AttackAction = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"AttackEffect", DataFormat = DataFormat.Default)]
    public string AttackEffect {
      get {
        return _AttackEffect;
      }
      set {
        _AttackEffect = value;
      }
    }
    /// <summary>
    /// Reading into an existing Skill appends the decoded values to this list. Clear it first if a
    /// fresh load must replace the old entries.
    /// </summary>
    [ProtoMember(5, Name=@"CameraId", DataFormat = DataFormat.TwosComplement)]
    public List<int> CameraId {
      get {
        return _CameraId;
      }
    }
    [ProtoMember(6, Name=@"CameraRate", DataFormat = DataFormat.TwosComplement)]
    public List<int> CameraRate {
      get {
        return _CameraRate;
      }
    }
    /// <summary>
    /// Each element is written unpacked under field 7, whose tag fits in one byte. For example,
    /// three delays cost three tag bytes plus twelve data bytes, fifteen bytes in all.
    /// </summary>
    [ProtoMember(7, Name=@"Delay", DataFormat = DataFormat.FixedSize)]
    public List<float> Delay {
      get {
        return _Delay;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"DelayTime", DataFormat = DataFormat.TwosComplement)]
    public int DelayTime {
      get {
        return _DelayTime;
      }
      set {
        _DelayTime = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"DescID", DataFormat = DataFormat.Default)]
    public string DescID {
      get {
        return _DescID;
      }
      set {
        _DescID = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"DescType", DataFormat = DataFormat.Default)]
    public string DescType {
      get {
        return _DescType;
      }
      set {
        _DescType = value;
      }
    }
    /// <summary>
    /// Element values are kept in the order they were decoded, and duplicates are not removed.
    /// </summary>
    [ProtoMember(11, Name=@"Element", DataFormat = DataFormat.TwosComplement)]
    public List<int> Element {
      get {
        return _Element;
      }
    }
    [ProtoMember(12, IsRequired = true, Name=@"HittingEffect", DataFormat = DataFormat.Default)]
    public string HittingEffect {
      get {
        return _HittingEffect;
      }
      set {
        _HittingEffect = value;
      }
    }
    [ProtoMember(13, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon {
      get {
        return _Icon;
      }
      set {
        _Icon = value;
      }
    }
    [ProtoMember(14, IsRequired = true, Name=@"MoveAction", DataFormat = DataFormat.Default)]
    public string MoveAction {
      get {
        return _MoveAction;
      }
      set {
        _MoveAction = value;
      }
    }
    [ProtoMember(15, IsRequired = true, Name=@"MoveEffect", DataFormat = DataFormat.Default)]
    public string MoveEffect {
      get {
        return _MoveEffect;
      }
      set {
        _MoveEffect = value;
      }
    }
    /// <summary>
    /// MovePlace and MoveType are stored as raw ints; this class gives their values no meaning or
    /// range.
    /// </summary>
    [ProtoMember(16, IsRequired = true, Name=@"MovePlace", DataFormat = DataFormat.TwosComplement)]
    public int MovePlace {
      get {
        return _MovePlace;
      }
      set {
        _MovePlace = value;
      }
    }
    [ProtoMember(17, IsRequired = true, Name=@"MoveType", DataFormat = DataFormat.TwosComplement)]
    public int MoveType {
      get {
        return _MoveType;
      }
      set {
        _MoveType = value;
      }
    }
    [ProtoMember(18, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
    public string NameID {
      get {
        return _NameID;
      }
      set {
        _NameID = value;
      }
    }
    /// <summary>
    /// Field 19 needs a two-byte tag. Its number times eight plus the fixed32 wire type 5 gives
    /// 157, which is above the one-byte limit of 127.
    /// </summary>
    [ProtoMember(19, IsRequired = true, Name=@"ShakeTime", DataFormat = DataFormat.FixedSize)]
    public float ShakeTime {
      get {
        return _ShakeTime;
      }
      set {
        _ShakeTime = value;
      }
    }
    [ProtoMember(20, IsRequired = true, Name=@"SkillColor", DataFormat = DataFormat.TwosComplement)]
    public int SkillColor {
      get {
        return _SkillColor;
      }
      set {
        _SkillColor = value;
      }
    }
    [ProtoMember(21, IsRequired = true, Name=@"SkillEffectType", DataFormat = DataFormat.TwosComplement)]
    public int SkillEffectType {
      get {
        return _SkillEffectType;
      }
      set {
        _SkillEffectType = value;
      }
    }
    [ProtoMember(22, IsRequired = true, Name=@"SkillLevel", DataFormat = DataFormat.TwosComplement)]
    public int SkillLevel {
      get {
        return _SkillLevel;
      }
      set {
        _SkillLevel = value;
      }
    }
    /// <summary>
    /// Uses the same element type and encoding as CameraId, and keeps its list order through a
    /// round trip.
    /// </summary>
    [ProtoMember(23, Name=@"SkillSound", DataFormat = DataFormat.TwosComplement)]
    public List<int> SkillSound {
      get {
        return _SkillSound;
      }
    }
    [ProtoMember(24, IsRequired = true, Name=@"SkillType", DataFormat = DataFormat.TwosComplement)]
    public int SkillType {
      get {
        return _SkillType;
      }
      set {
        _SkillType = value;
      }
    }
    [ProtoMember(25, IsRequired = true, Name=@"StartAction", DataFormat = DataFormat.Default)]
    public string StartAction {
      get {
        return _StartAction;
      }
      set {
        _StartAction = value;
      }
    }
    [ProtoMember(26, IsRequired = true, Name=@"StartEffect", DataFormat = DataFormat.Default)]
    public string StartEffect {
      get {
        return _StartEffect;
      }
      set {
        _StartEffect = value;
      }
    }
    /// <summary>
    /// Like the other int members, TwosComplement encodes a negative TouchValue as a ten-byte
    /// varint.
    /// </summary>
    [ProtoMember(27, IsRequired = true, Name=@"TouchValue", DataFormat = DataFormat.TwosComplement)]
    public int TouchValue {
      get {
        return _TouchValue;
      }
      set {
        _TouchValue = value;
      }
    }
    /// <summary>
    /// Lets protobuf-net fetch the store for undeclared fields, or create it when createIfMissing
    /// is true, so those fields are kept across a round trip.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
