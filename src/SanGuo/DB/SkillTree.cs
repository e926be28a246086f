/*
 * Holds one row as a protobuf-net message with required ints ID, Gift, PositionID, PrePositionID
 * and Sex, plus three repeated int lists: CostPoint, PostPositionID and SkillId. PrePositionID is
 * a single int while PostPositionID is a list, so a row holds one PrePositionID value and any
 * number of PostPositionID values. The lists are readonly instances exposed through getters, so
 * decoding appends into them.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SkillTree")]
  [Serializable]
  public class SkillTree : IExtensible {
    private int _ID;
    private readonly List<int> _CostPoint = new List<int>();
    private int _Gift;
    private int _PositionID;
    private readonly List<int> _PostPositionID = new List<int>();
    private int _PrePositionID;
    private int _Sex;
    private readonly List<int> _SkillId = new List<int>();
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
    /// <summary>
    /// Independent of SkillId on the wire; nothing here keeps CostPoint and SkillId the same
    /// length.
    /// </summary>
    [ProtoMember(2, Name=@"CostPoint", DataFormat = DataFormat.TwosComplement)]
    public List<int> CostPoint {
      get {
        return _CostPoint;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Gift", DataFormat = DataFormat.TwosComplement)]
    public int Gift {
      get {
        return _Gift;
      }
      set {
        _Gift = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"PositionID", DataFormat = DataFormat.TwosComplement)]
    public int PositionID {
      get {
        return _PositionID;
      }
      set {
        _PositionID = value;
      }
    }
    /// <summary>
    /// Values are kept in the order they were decoded, and no check stops a row from listing its
    /// own PositionID.
    /// </summary>
    [ProtoMember(5, Name=@"PostPositionID", DataFormat = DataFormat.TwosComplement)]
    public List<int> PostPositionID {
      get {
        return _PostPositionID;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"PrePositionID", DataFormat = DataFormat.TwosComplement)]
    public int PrePositionID {
      get {
        return _PrePositionID;
      }
      set {
        _PrePositionID = value;
      }
    }
    /// <summary>
    /// Stored as a raw int; this class gives its values no meaning.
    /// </summary>
    [ProtoMember(7, IsRequired = true, Name=@"Sex", DataFormat = DataFormat.TwosComplement)]
    public int Sex {
      get {
        return _Sex;
      }
      set {
        _Sex = value;
      }
    }
    [ProtoMember(8, Name=@"SkillId", DataFormat = DataFormat.TwosComplement)]
    public List<int> SkillId {
      get {
        return _SkillId;
      }
    }
    /// <summary>
    /// Keeps undeclared fields across a round trip.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
