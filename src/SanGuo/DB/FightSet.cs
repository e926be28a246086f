/*
 * Protobuf-net contract for a record of four required integers, ID, GuideType, Loop and Para2,
 * stored as plain fields and written as varints even when zero.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"FightSet")]
  [Serializable]
  public class FightSet : IExtensible {
    private int _ID;
    private int _GuideType;
    private int _Loop;
    private int _Para2;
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
    [ProtoMember(2, IsRequired = true, Name=@"GuideType", DataFormat = DataFormat.TwosComplement)]
    public int GuideType {
      get {
        return _GuideType;
      }
      set {
        _GuideType = value;
      }
    }
    /// <summary>
    /// Loop is an int rather than a bool, so any integer value is kept.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Loop", DataFormat = DataFormat.TwosComplement)]
    public int Loop {
      get {
        return _Loop;
      }
      set {
        _Loop = value;
      }
    }
    /// <summary>
    /// Para2 is taken as it stands; the class gives it no meaning or range, so any int including
    /// negatives round-trips, a negative one costing ten bytes.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Para2", DataFormat = DataFormat.TwosComplement)]
    public int Para2 {
      get {
        return _Para2;
      }
      set {
        _Para2 = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
