/*
 * A table row that ties an ID to BossId and BossLocation, three strings (ActionName, EffectName,
 * HitEffect), two ints (Sound1, Sound2) and two floats. Every member is IsRequired, so
 * protobuf-net writes each one even when it is zero. Fields it does not recognize go into the
 * extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"WorldBossCity")]
  [Serializable]
  public class WorldBossCity : IExtensible {
    private int _ID;
    /// <summary>
    /// The three strings start as null until they are set or decoded; the ints and floats start at
    /// zero.
    /// </summary>
    private string _ActionName;
    private int _BossId;
    private int _BossLocation;
    private string _EffectName;
    private string _HitEffect;
    private int _Sound1;
    private int _Sound2;
    private float _StayTime;
    private float _StoneLastTime;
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
    [ProtoMember(2, IsRequired = true, Name=@"ActionName", DataFormat = DataFormat.Default)]
    public string ActionName {
      get {
        return _ActionName;
      }
      set {
        _ActionName = value;
      }
    }
    /// <summary>
    /// BossId is a plain int, and nothing in this class checks it against another table.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"BossId", DataFormat = DataFormat.TwosComplement)]
    public int BossId {
      get {
        return _BossId;
      }
      set {
        _BossId = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"BossLocation", DataFormat = DataFormat.TwosComplement)]
    public int BossLocation {
      get {
        return _BossLocation;
      }
      set {
        _BossLocation = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"EffectName", DataFormat = DataFormat.Default)]
    public string EffectName {
      get {
        return _EffectName;
      }
      set {
        _EffectName = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"HitEffect", DataFormat = DataFormat.Default)]
    public string HitEffect {
      get {
        return _HitEffect;
      }
      set {
        _HitEffect = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"Sound1", DataFormat = DataFormat.TwosComplement)]
    public int Sound1 {
      get {
        return _Sound1;
      }
      set {
        _Sound1 = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"Sound2", DataFormat = DataFormat.TwosComplement)]
    public int Sound2 {
      get {
        return _Sound2;
      }
      set {
        _Sound2 = value;
      }
    }
    /// <summary>
    /// Both floats use FixedSize, four bytes each. No unit or range is enforced here, so a zero or
    /// negative value passes through unchanged.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name=@"StayTime", DataFormat = DataFormat.FixedSize)]
    public float StayTime {
      get {
        return _StayTime;
      }
      set {
        _StayTime = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"StoneLastTime", DataFormat = DataFormat.FixedSize)]
    public float StoneLastTime {
      get {
        return _StoneLastTime;
      }
      set {
        _StoneLastTime = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
