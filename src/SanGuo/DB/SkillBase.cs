/*
 * Holds one row as a protobuf-net message with a required int ID, three required strings
 * (AttackEffect, BuffName and HittingEffect) and two required ints, FlySyle and Target. Every
 * member is required, so serialization writes all six fields each time, including those at 0. The
 * strings start as null because their fields have no initializer.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SkillBase")]
  [Serializable]
  public class SkillBase : IExtensible {
    private int _ID;
    private string _AttackEffect;
    private string _BuffName;
    private int _FlySyle;
    private string _HittingEffect;
    private int _Target;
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
    [ProtoMember(2, IsRequired = true, Name=@"AttackEffect", DataFormat = DataFormat.Default)]
    public string AttackEffect {
      get {
        return _AttackEffect;
      }
      set {
        _AttackEffect = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"BuffName", DataFormat = DataFormat.Default)]
    public string BuffName {
      get {
        return _BuffName;
      }
      set {
        _BuffName = value;
      }
    }
    /// <summary>
    /// Stores any int with no range check. The member keeps the FlySyle spelling, and only field
    /// number 4 matters on the wire.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"FlySyle", DataFormat = DataFormat.TwosComplement)]
    public int FlySyle {
      get {
        return _FlySyle;
      }
      set {
        _FlySyle = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"HittingEffect", DataFormat = DataFormat.Default)]
    public string HittingEffect {
      get {
        return _HittingEffect;
      }
      set {
        _HittingEffect = value;
      }
    }
    /// <summary>
    /// Encoded as a varint, so values from 0 to 127 take one byte.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name=@"Target", DataFormat = DataFormat.TwosComplement)]
    public int Target {
      get {
        return _Target;
      }
      set {
        _Target = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
