/*
 * A table row holding texts, two sound values, a monster id, a zoom value and five lists, two of
 * which hold IDCount awards. protobuf-net maps every member by its tag, 1 to 15, and keeps any
 * field it does not recognize in the extension object. The scalar members are IsRequired, so they
 * are always written. The lists are not: an empty list writes nothing and reads back empty.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"WorldBoss")]
  [Serializable]
  public class WorldBoss : IExtensible {
    private int _ID;
    private string _BossDes;
    private string _BossInfo;
    private string _BossSkillDes;
    private string _BuffHeroDes;
    /// <summary>
    /// Each list is readonly with only a getter, so protobuf-net adds decoded items to the existing
    /// instance. Deserializing into an object that already holds items therefore appends to them
    /// rather than replacing them.
    /// </summary>
    private readonly List<int> _BuffHeroList = new List<int>();
    private readonly List<global::SanGuo.DB.IDCount> _ChallengeAward = new List<global::SanGuo.DB.IDCount>();
    private int _ClickSound;
    /// <summary>
    /// A FixedSize float takes four bytes on the wire whatever its value, unlike the varint ints
    /// around it.
    /// </summary>
    private float _ClickSoundDelay;
    private readonly List<global::SanGuo.DB.IDCount> _KillAward = new List<global::SanGuo.DB.IDCount>();
    private int _MonsterID;
    private string _Name;
    private readonly List<int> _OpenSound = new List<int>();
    /// <summary>
    /// This class does not check that this list has as many entries as OpenSound, so the two can
    /// differ in length.
    /// </summary>
    private readonly List<float> _OpenSoundDelay = new List<float>();
    private float _Zoom;
    private IExtension extensionObject;

    /// <summary>
    /// The tags after ID follow the members' alphabetical order. Stored data is bound to these
    /// numbers, so renumbering a member makes old data load into the wrong one.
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
    [ProtoMember(2, IsRequired = true, Name=@"BossDes", DataFormat = DataFormat.Default)]
    public string BossDes {
      get {
        return _BossDes;
      }
      set {
        _BossDes = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"BossInfo", DataFormat = DataFormat.Default)]
    public string BossInfo {
      get {
        return _BossInfo;
      }
      set {
        _BossInfo = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"BossSkillDes", DataFormat = DataFormat.Default)]
    public string BossSkillDes {
      get {
        return _BossSkillDes;
      }
      set {
        _BossSkillDes = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"BuffHeroDes", DataFormat = DataFormat.Default)]
    public string BuffHeroDes {
      get {
        return _BuffHeroDes;
      }
      set {
        _BuffHeroDes = value;
      }
    }
    /// <summary>
    /// The list is not packed: each element is written with its own tag and varint.
    /// </summary>
    [ProtoMember(6, Name=@"BuffHeroList", DataFormat = DataFormat.TwosComplement)]
    public List<int> BuffHeroList {
      get {
        return _BuffHeroList;
      }
    }
    [ProtoMember(7, Name=@"ChallengeAward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ChallengeAward {
      get {
        return _ChallengeAward;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"ClickSound", DataFormat = DataFormat.TwosComplement)]
    public int ClickSound {
      get {
        return _ClickSound;
      }
      set {
        _ClickSound = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"ClickSoundDelay", DataFormat = DataFormat.FixedSize)]
    public float ClickSoundDelay {
      get {
        return _ClickSoundDelay;
      }
      set {
        _ClickSoundDelay = value;
      }
    }
    [ProtoMember(10, Name=@"KillAward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> KillAward {
      get {
        return _KillAward;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"MonsterID", DataFormat = DataFormat.TwosComplement)]
    public int MonsterID {
      get {
        return _MonsterID;
      }
      set {
        _MonsterID = value;
      }
    }
    [ProtoMember(12, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name {
      get {
        return _Name;
      }
      set {
        _Name = value;
      }
    }
    [ProtoMember(13, Name=@"OpenSound", DataFormat = DataFormat.TwosComplement)]
    public List<int> OpenSound {
      get {
        return _OpenSound;
      }
    }
    [ProtoMember(14, Name=@"OpenSoundDelay", DataFormat = DataFormat.FixedSize)]
    public List<float> OpenSoundDelay {
      get {
        return _OpenSoundDelay;
      }
    }
    [ProtoMember(15, IsRequired = true, Name=@"Zoom", DataFormat = DataFormat.FixedSize)]
    public float Zoom {
      get {
        return _Zoom;
      }
      set {
        _Zoom = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
